using System;
using UnityEngine;

/// <summary>
/// The game's log: every call goes to Unity's Debug log. LogError is a delegate, so callers can
/// both call it and Invoke it.
/// </summary>
public static class Logger
{
	public static readonly Action<object> LogError = message => Debug.LogError(message);

	public static void Log(object message, UnityEngine.Object context = null)
	{
		Debug.Log(message);
	}

	public static void LogWarning(object message)
	{
		Debug.LogWarning(message);
	}
}
