// Stand-in for the Bugly crash-report SDK (BuglyAgent, LogSeverity), written from its callers in src/
// (GameController, NetworkController). It keeps its settings and the registered log callback; it reports
// nothing and hands no log to the callback, so the game's own crash report is never reached.
using UnityEngine;

public enum LogSeverity
{
	Log,
	LogDebug,
	LogInfo,
	LogWarning,
	LogAssert,
	LogError,
	LogException
}

public static class BuglyAgent
{
	public delegate void LogCallbackDelegate(string condition, string stackTrace, LogType type);

	static LogCallbackDelegate s_logCallback;
	static bool s_debugMode;
	static string s_channel;
	static string s_version;
	static string s_user;
	static long s_delay;
	static LogSeverity s_autoReportLevel = LogSeverity.LogError;
	static string s_appId;

	public static void RegisterLogCallback(LogCallbackDelegate handler)
	{
		s_logCallback = handler;
	}

	public static void ConfigDebugMode(bool enable)
	{
		s_debugMode = enable;
	}

	public static void ConfigDefault(string channel, string version, string user, long delay)
	{
		s_channel = channel;
		s_version = version;
		s_user = user;
		s_delay = delay;
	}

	public static void ConfigAutoReportLogLevel(LogSeverity level)
	{
		s_autoReportLevel = level;
	}

	public static void InitWithAppId(string appId)
	{
		s_appId = appId;
	}
}
