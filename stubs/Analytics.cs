// Stand-in of the Unity Analytics service: an event is written to the log with its values.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> values = new List<string>();
			foreach (KeyValuePair<string, object> pair in eventData) values.Add(pair.Key + "=" + pair.Value);
			Debug.Log("Analytics " + customEventName + ": " + string.Join(", ", values));
		}
	}
}
