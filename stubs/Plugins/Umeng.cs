// Stand-in for the Umeng analytics SDK: each call is written to the log.
using UnityEngine;

namespace Umeng
{
	public static class Analytics
	{
		static void Log (string s)
		{
			Debug.Log ("Umeng " + s);
		}

		public static void StartWithAppKeyAndChannelId (string appKey, string channel)
		{
			Log ("start " + appKey + " " + channel);
		}

		/// <summary>
		/// The switch is ignored here, unlike the SDK, which turns its own log output on or off.
		/// </summary>
		public static void SetLogEnabled (bool value)
		{
		}

		public static void PageBegin (string page)
		{
			Log ("PageBegin " + page);
		}

		public static void PageEnd (string page)
		{
			Log ("PageEnd " + page);
		}

		public static void Event (string id)
		{
			Log ("Event " + id);
		}

		public static void EventBegin (string id)
		{
			Log ("EventBegin " + id);
		}

		public static void EventEnd (string id)
		{
			Log ("EventEnd " + id);
		}
	}

	public static class GA
	{
		public static void ProfileSignIn (string userId)
		{
			Debug.Log ("Umeng ProfileSignIn " + userId);
		}

		public static void ProfileSignOff ()
		{
			Debug.Log ("Umeng ProfileSignOff");
		}
	}
}
