// Stand-in for the Unity engine: Debug (log lines to standard output, errors and exceptions to standard error) and LogType.
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("[Warning] " + Text(message)); }
		public static void LogError(object message) { Console.Error.WriteLine("[Error] " + Text(message)); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("[Exception] " + exception); }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
