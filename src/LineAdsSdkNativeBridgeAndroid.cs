/*
 * Calls a Java ads plugin on Android. Start caches Unity's current activity, and the two setters
 * replace the user and publisher ids. Each request method loads the plugin class and calls a
 * static method of the same name, passing the activity, the key, the application id and the user
 * id, plus the publisher id for the offerwall or the action name for requestAction.
 */
using UnityEngine;
using XLua;
[Hotfix]
public class LineAdsSdkNativeBridgeAndroid : MonoBehaviour {
	private AndroidJavaClass unityPlayer;
	private AndroidJavaObject mActivity;

	private string securityKey = "YOUR_SECURITY_KEY" ;
	private string applicationId = "YOUR_APPLICATION_ID";
	private string userId ="unityandroiduserid";
	private string pubId = "pubID";
	private string action = "clear10";
	
	
	/// <summary>
	/// mActivity stays null until Start runs, so any request sent before then passes null to the
	/// plugin.
	/// </summary>
	void Start () 
	{        
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}
	void Update () 
	{
	}
	public void settingSNO(string sno)
	{
		userId = sno;
		Logger.Log("setting CGP userID = "+userId);
	}
	public void settingPubID(string id)
	{
		pubId = id;
		Logger.Log("setting CGP pubID = "+pubId);
	}
	public void openOfferwall(){
		Logger.Log("plugin->openOfferwall");
		var plugin = new AndroidJavaClass("com.linecorp.ads.sdk.android.unity.Plugin");        
		plugin.CallStatic( "openOfferwall", mActivity, securityKey, applicationId, userId, pubId);
	}
	public void requestInstall()
	{
		Logger.Log("plugin->requestInstall");
		var plugin = new AndroidJavaClass("com.linecorp.ads.sdk.android.unity.Plugin");        
		plugin.CallStatic( "requestInstall", mActivity, securityKey, applicationId, userId);
	}
	public void requestAction()
	{
		Logger.Log("plugin->requestAction");
		var plugin = new AndroidJavaClass("com.linecorp.ads.sdk.android.unity.Plugin");        
		plugin.CallStatic( "requestAction" , mActivity, securityKey, applicationId, userId, action);
	}
}
