/*
 * Creates a new WaitForSeconds for coroutines on each call and caches nothing.
 */
using UnityEngine;

public static class Yielders
{
	public static WaitForSeconds GetWaitForSeconds(float seconds)
	{
		return new WaitForSeconds(seconds);
	}
}
