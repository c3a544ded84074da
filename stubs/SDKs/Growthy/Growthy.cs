// Stand-in for the Growthy analytics SDK (Growthy.Growthy), written from its callers in src/
// (GrowthyController, LPPopupController, NetworkProxy, LineSDKController). It keeps the SDK's state and
// queues the tracked events; a flush empties the queue. Nothing is sent anywhere.
using System.Collections.Generic;

namespace Growthy
{
	public static class Growthy
	{
		static bool s_initialized;
		static bool s_started;
		static bool s_offline;
		static string s_userId;
		static int s_loginType;
		static readonly List<string> s_customEvents = new List<string>();
		static readonly List<string> s_sequentialEvents = new List<string>();

		public static void initialize(string appId, string appSecret)
		{
			s_initialized = true;
		}

		public static bool isInitialized()
		{
			return s_initialized;
		}

		public static void setLoginUser(string userId, int loginType)
		{
			s_userId = userId;
			s_loginType = loginType;
		}

		public static void start()
		{
			if (s_initialized)
				s_started = true;
		}

		public static void stop()
		{
			s_started = false;
		}

		public static bool isStarted()
		{
			return s_started;
		}

		public static void setOfflineMode(bool offline)
		{
			s_offline = offline;
		}

		public static void trackCustomEvent(string json, string eventName)
		{
			s_customEvents.Add(eventName + ":" + json);
		}

		public static void flushCustomEvents()
		{
			s_customEvents.Clear();
		}

		public static void trackSequentialEvent(string value, string name)
		{
			s_sequentialEvents.Add(name + ":" + value);
		}

		public static void flushSequentialEvents()
		{
			s_sequentialEvents.Clear();
		}

		public static void flushAllEvents()
		{
			s_customEvents.Clear();
			s_sequentialEvents.Clear();
		}

		public static void sendProfile(string json, bool isUpdate)
		{
		}
	}
}
