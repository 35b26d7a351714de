/*
 * Stand-in for the house-ad service (Dordevel.DordevelAds): no house ad is ever loaded.
 */
using System;

namespace Dordevel
{
    public static class DordevelAds
    {
        public static bool isAdReady { get { return false; } }

        public static void ShowAd() { Console.WriteLine("House ad shown"); }
    }
}
