// Stand-in for the engine's analytics service (UnityEngine.Analytics): custom events are recorded
// by name, not sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class AnalyticsEvent
	{
		/// <summary>The name of every custom event, in order.</summary>
		public static readonly List<string> sent = new List<string>();

		public static AnalyticsResult Custom(string customEventName, IDictionary<string, object> eventData = null)
		{
			Debug.Log("Analytics " + customEventName);
			sent.Add(customEventName);
			return AnalyticsResult.Ok;
		}
	}
}
