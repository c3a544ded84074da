/*
 * Wraps native iOS functions, reached by P/Invoke on "__Internal", behind static methods for
 * login, payment, logout, sharing, clipboard copy, recording, event reporting, push tags and
 * device queries. Each public wrapper first checks that the app runs as an iPhone player. In the
 * editor and on other platforms the calls do nothing, GetAppVersion returns null and the two
 * device queries return "unknown". The login, pay and share wrappers only start native actions and
 * return nothing.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class SDK_IOS
{

    /// <summary>
    /// "__Internal" binds to functions linked into the iOS binary, so each extern needs a matching
    /// exported C function there or the call fails at runtime.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void PressInit (string obj);
    [DllImport ("__Internal")]
    private static extern void PressLogin (string obj);
    /// <summary>
    /// Array parameters are marshalled as C string arrays, and no length is passed, so the native
    /// side must know the count and order of the values.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void PressPay (string[] obj);
    [DllImport ("__Internal")]
    private static extern void PressLogout (string obj);

    [DllImport ("__Internal")]
    private static extern void PressShareInit (string obj);
    [DllImport ("__Internal")]
    private static extern void PressShareToWXMoments ( string[] obj);
    [DllImport ("__Internal")]
    private static extern void PressSharePoor (string[] obj);

    [DllImport ("__Internal")]
    private static extern void PressCopy (string obj);
    [DllImport ("__Internal")]
    private static extern void startRecord ();
    [DllImport ("__Internal")]
    private static extern void stopRecord ();

    [DllImport ("__Internal")]
    private static extern void TelbeRoSDKEventReport (string[] obj);

    [DllImport ("__Internal")]
    private static extern string getAppVersion ();


    [DllImport ("__Internal")]
    private static extern void setXGTag (string obj);
    [DllImport ("__Internal")]
    private static extern void setXGAccount (string obj);

    [DllImport ("__Internal")]
    private static extern int getNetworkStatus ();
    [DllImport ("__Internal")]
    private static extern string getMobileServiceProvider ();

	/// <summary>
	/// Both values travel as a two-element array, with the event type first and then the extension.
	/// </summary>
	public static void LTSDKEventReport(string eventType, string extension)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Logger.Log("unity EventReport  eventType = " + eventType  + ", extension = " + extension );
			TelbeRoSDKEventReport(new string[]{eventType, extension});
		}

	}


    /// <summary>
    /// Start and stop are separate native calls, and nothing here tracks whether a recording is
    /// active, so the caller must keep them in order.
    /// </summary>
    public static void startNewRecord () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            startRecord ();
        }
    }
    public static void stopNewRecord () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            stopRecord ();
        }
    }

    /// <summary>
    /// The optional parameters default to null, and null is passed to native code as it is.
    /// </summary>
    public static void CopyLabel (string jsonStr = null) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            PressCopy (jsonStr);
        }
    }

    public static void Init (string jsonStr = null) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            PressInit (jsonStr);
        }
    }

    public static void login (string jsonStr = null) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            PressLogin (jsonStr);
        }
    }

	public static void pay(string[] Params)
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
			PressPay(Params);
		}
    }

    public static void logout (string jsonStr = null) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            PressLogout (jsonStr);
        }
    }

    public static void shareInit (string  jsonStr ) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Logger.Log("SDK_IOS shareInit" + jsonStr);
            PressShareInit (jsonStr);
        }
    }

    public static void shareToWXMoments(string[] jsonStr) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Logger.Log("SDK_IOS shareToWXMoments" + jsonStr);
            PressShareToWXMoments(jsonStr);
        }
    }

    public static void shareToPoor(string[] jsonStr) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Logger.Log("SDK_IOS shareToPoor" + jsonStr);
            PressSharePoor (jsonStr);
        }
    }

	/// <summary>
	/// Stays null off iOS, so callers must handle a missing version.
	/// </summary>
	public static string GetAppVersion()
	{
		string version = null;
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			version = getAppVersion ();
		}
		return version;
	}

    /// <summary>
    /// The tag and account go straight to the native push functions, and only the account call is
    /// logged.
    /// </summary>
    public static void XGSetTag (string xgtag) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            setXGTag (xgtag);
        }
    }

    public static void XGSetAccount (string xgact) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            Logger.Log("-----XGSetAccount ----xgact:" + xgact);
            setXGAccount (xgact);
        }
    }

    /// <summary>
    /// Maps the native integer status to a label: 10 gives "4g" and 0 gives "not_reachable". Any
    /// code not listed, such as 1, gives "unknown", the same as off iOS.
    /// </summary>
    public static string GetNetworkStatus () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            int temstatus = getNetworkStatus ();
            switch (temstatus) {
                case 0 :
                    return "not_reachable";
                case 2 :
                    return "wifi";
                case 9 :
                    return "unknown_wwan";
                case 10 :
                    return "4g";
                case 11 :
                    return "3g";
                case 13 :
                    return "2g";
                default :
                    return "unknown";
            }
        } else {
            return "unknown";
        }
    }

    /// <summary>
    /// Maps the two-digit native code to a carrier name, with several codes sharing one name. Any
    /// other value, including null, falls to "unknown".
    /// </summary>
    public static string GetMobileServiceProvider () {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            string temstatus = getMobileServiceProvider ();
            switch (temstatus) {
                case "00":
                case "02":
                case "07" :
                    return "China Mobile";
                case "01":
                case "06" :
                    return "China Unicom";
                case "03":
                case "05" :
                    return "China Telecom";
                case "20" :
                    return "China Tietong";
                default :
                    return "unknown";
            }
        } else {
            return "unknown";
        }
    }
}
