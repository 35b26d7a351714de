using UnityEngine;

namespace Dordevel
{
    static public class Debug
    {
        static public void Log(string message)
        {
            if (DordevelSettings.Logging)
            {
                UnityEngine.Debug.Log(message);
            }
        }

        static public void LogError(object message)
        {
            if (DordevelSettings.Logging)
            {
				UnityEngine.Debug.LogError(message);
            }
        }
    }
}
