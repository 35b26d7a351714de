/*
 * Stand-in for the rewarded-ad service (UnityEngine.Advertisements): an ad is always ready, and
 * showing one prints it and reports it watched to the end.
 */
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId, bool testMode) { Console.WriteLine("Rewarded ads started for game " + gameId); }

        public static bool IsReady() { return true; }

        public static void Show(ShowOptions options)
        {
            Console.WriteLine("Rewarded ad shown");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
