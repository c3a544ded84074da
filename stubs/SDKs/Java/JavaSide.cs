// Stand-in for the Java side of the Android SDKs the game calls through AndroidJavaClass/AndroidJavaObject:
// Register() hands each Java class name to its C# stand-in (UnityEngine.AndroidJavaRegistry), and
// UnitySendMessage answers the game as the Java side does, on a later frame:
// GameObject.Find(objName).SendMessage(method, text).
using System.Collections;
using JavaStandIns;
using UnityEngine;

public static class JavaSide
{
	public static void Register()
	{
		AndroidJavaRegistry.Register("com.unity3d.player.UnityPlayer", typeof(UnityPlayer));
		AndroidJavaRegistry.Register("com.ralroro.longtuunionplatform.RalroroUnionActivity", typeof(RalroroUnionActivity));
		AndroidJavaRegistry.Register("com.melmevik.common.sdk.LemonLoginUtil", typeof(LemonLoginUtil));
		AndroidJavaRegistry.Register("com.melmevik.common.sdk.MobilePayUtil", typeof(MobilePayUtil));
		AndroidJavaRegistry.Register("com.melmevik.xiaoxiongaixiaochu.wx.WXUtil", typeof(WXUtil));
		AndroidJavaRegistry.Register("com.example.linepopaosnotification.LPAOSNotifcation", typeof(LPAOSNotifcation));
		AndroidJavaRegistry.Register("com.linecorp.ads.sdk.android.unity.Plugin", typeof(LineAdsPlugin));
	}

	// Delivered on a later frame, as Unity delivers a message sent from Java (or once the Java side has taken
	// its seconds on the engine clock); an object that is not there (then) gets nothing.
	public static void UnitySendMessage(string objName, string method, string text, float seconds = 0)
	{
		GameObject go = GameObject.Find(objName);
		MonoBehaviour[] behaviours = go != null ? go.GetComponents<MonoBehaviour>() : new MonoBehaviour[0];
		if (behaviours.Length == 0)
		{
			Debug.Log("UnitySendMessage: no object " + objName + " for " + method);
			return;
		}
		behaviours[0].StartCoroutine(Deliver(objName, method, text, Time.realtimeSinceStartup + seconds));
	}

	static IEnumerator Deliver(string objName, string method, string text, float at)
	{
		do
			yield return null;
		while (Time.realtimeSinceStartup < at);
		GameObject go = GameObject.Find(objName);
		if (go != null)
			go.SendMessage(method, text);
	}
}
