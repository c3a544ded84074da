/*
 * Passes local-notification registration and cancellation to native iOS functions linked into the
 * player. On any other platform both public methods do nothing.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class LocalNotification_iOS
{
	
	[DllImport("__Internal", EntryPoint = "registerLocalNotification")]
	private static extern void registerLocalNotification(string[] obj);
	
	[DllImport("__Internal", EntryPoint = "cancelLocalNotificationWithKey")]
	private static extern void cancelLocalNotificationWithKey(string key);
	
	public static void setLocalNotification(string[] jsonStr)
	{
		// The platform check keeps these extern calls off other builds, where the "__Internal"
		// entry points are not linked in.
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			Logger.Log ("LocalNoti_iOS registerLocalNotification " + jsonStr);
			registerLocalNotification(jsonStr);
		}
	}

	public static void cancelLocalNotification(string key)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			Logger.Log ("LocalNoti_iOS cancelLocalNotification " + key);
			cancelLocalNotificationWithKey(key.ToString());
		}
	}
}
