// Stand-in for Unity Analytics (UnityEngine.Analytics.Analytics): records and logs each custom event, sends nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Every custom event sent so far, in order.</summary>
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> Recorded = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Recorded.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
            Host.Log("Analytics: " + customEventName + (eventData == null ? "" : " {" + string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value)) + "}"));
        }
    }
}
