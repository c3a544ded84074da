/*
 * Keeps one lazily created controller that caches the Unity player class and its current activity
 * through AndroidJavaClass. It serializes request models to JSON and passes them to call_native.
 * Instance creates and initializes the object under a lock, so concurrent first accesses share one
 * object.
 */
using UnityEngine;
using UnityJson;

namespace ZaldaTra
{
	public class ZaldaTraController {

		public static ZaldaTraController Instance
		{
			get
			{
				lock (padlock)
				{
					if (instance == null)
					{
						instance = new ZaldaTraController();
						instance.initialize();
					}
					return instance;
				}
			}
		}

		string mCallbackMethodName;
		public AndroidJavaClass mPlayer;
		public AndroidJavaObject mCurrentActivity;

		public void initialize()
		{
			// Both handles must be null before they are fetched, so the repeated calls from Awake
			// and checkAndSet reuse the cached activity.
			if ((mPlayer == null) && (mCurrentActivity == null)) {
				mPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				mCurrentActivity = mPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
			}
		}

		private ZaldaTraController(){}

		public void cleanObject()
		{
		}

		public void setCallbackMethodName(string aCallbackMethodName)
		{
			mCallbackMethodName = aCallbackMethodName;

			ZaldaTraLogger.log (mCallbackMethodName);
		}

		public void call(ZaldaTraRequestDataModel aParam)
		{
            ZaldaTraLogger.logError("call request::" + aParam.request);
			// JsonMapper serializes aParam's public members, which include the serviceId, callback
			// names and registTime that callNative sets.
			string paramString = JsonMapper.ToJson(aParam);
            ZaldaTraLogger.logError("call json::" + paramString);
			call_native (paramString);
		}

		public void call_native(string aParam)
		{

        }

		static ZaldaTraController instance = null;
		static readonly object padlock = new object();
	}
}
