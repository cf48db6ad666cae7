// Stand-in for Unity's Social API (sign-in and achievements) and Unity Analytics: the local user
// signs in as Unity's local platform does; progress and events are kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		public class LocalUser
		{
			/// <summary>A test's own setting: the platform refuses the sign-in.</summary>
			public bool refuseSignIn;
			public bool authenticated { get; private set; }
			public string userName { get { return authenticated ? "Local User" : ""; } }
			public Texture2D image { get { return authenticated ? new Texture2D(128, 128) : null; } }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = !refuseSignIn;
				callback(authenticated);
			}
			public void SignOut()
			{
				authenticated = false;
				Console.WriteLine("Social: signed out");
			}
		}

		public static LocalUser localUser = new LocalUser();
		public static Dictionary<string, double> progress = new Dictionary<string, double>();

		/// <summary>Keeps the highest progress reported for an achievement, as the platform does.</summary>
		public static void ReportProgress(string achievementID, double percent, Action<bool> callback)
		{
			bool ok = localUser.authenticated;
			if (ok)
			{
				double old;
				progress[achievementID] = progress.TryGetValue(achievementID, out old) ? Math.Max(old, percent) : percent;
			}
			callback(ok);
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			return AnalyticsResult.Ok;
		}
	}
}
