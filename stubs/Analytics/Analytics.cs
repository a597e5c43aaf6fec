// Stand-in for the analytics service (an outside SDK): an event is logged, not sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Analytics
{
    public static void LogEvent(string eventName, IDictionary<string, object> parameters)
    {
        Debug.Log("Analytics: " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
    }
}
