// Stand-in for the wrapper of the Adjust analytics SDK: LogEvent writes the event to the log.
using UnityEngine;

public static class AdjustManager
{
    public static void LogEvent(string eventName) => Debug.Log("Adjust event: " + eventName);
}
