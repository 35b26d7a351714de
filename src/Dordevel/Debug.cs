/*
 * Forwards log and error messages to Unity's console only while the VelveRix settings have logging
 * switched on; otherwise each call is dropped.
 */
using UnityEngine;

namespace Dordevel
{
    static public class Debug
    {
        static public void Log(string message)
        {
            if (VelveRix.VelveRixSettings.Logging)
            {
                UnityEngine.Debug.Log(message);
            }
        }

        static public void LogError(object message)
        {
            if (VelveRix.VelveRixSettings.Logging)
            {
				UnityEngine.Debug.LogError(message);
            }
        }
    }
}
