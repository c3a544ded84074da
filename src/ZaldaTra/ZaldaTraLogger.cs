/*
 * Forwards messages to Unity's console, errors through Debug.LogError and the rest through
 * Debug.Log.
 */
using UnityEngine;

namespace ZaldaTra
{
	public static class ZaldaTraLogger
	{
		public static void log(string message)
		{
			Debug.Log (message);
		}

		public static void logError(string message)
		{
			Debug.LogError (message);
		}
	}
}
