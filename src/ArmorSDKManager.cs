/*
 * Creates one persistent ArmorSDKManager on the first access to instance. Init sets the Air SDK to
 * its release phase, registers a listener, sets the user ID, logs the SDK version and then calls
 * AirCheck. AirCallbackListener receives the SDK callbacks and logs the type, id and info of each
 * one.
 */
using ArmorSdk.Unity.Api;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using XLua;

[Hotfix]
public class ArmorSDKManager : MonoBehaviour
{
    private static ArmorSDKManager mIns = null;

    public ArmorSDKManager()
    {
    }

    public static ArmorSDKManager instance
    {
        get
        {
            // The GameObject is created lazily and survives scene loads, so later calls return the
            // same component.
            if (mIns == null)
            {
                GameObject obj = new GameObject("ArmorSDKManager");
                UnityEngine.Object.DontDestroyOnLoad(obj);
                mIns = obj.AddComponent<ArmorSDKManager>();
            }
            return mIns;
        }
    }

    public void Init(string uid)
    {
        // The phase, listener and user ID are all set before AirCheck is called.
        Api.AirSetPhase(Api.EAirPhase.AIR_PHASE_RELEASE);
        Api.AirInitialize(new AirCallbackListener(), 1);
        Api.AirSetUserId(uid);
        string _mVer = Api.AirSdkVersion();
        Debug.LogWarning("AirArmor SDK Version : " + _mVer);
        Api.AirCheck(1, 0);
    }

    public class AirCallbackListener : Api.IAirCallbackListener
    {
        public AirCallbackListener()
        {
        }

        public void OnCallback(Api.EAirCallbackType type, int id, string info)
        {
            // Every callback is logged before the switch, whatever its type.
            Debug.LogWarning(string.Concat(new object[] { "AirArmorCallback - ", type, " : ", id, " : ", info }));
            switch (type)
            {
                case Api.EAirCallbackType.AIR_CALLBACK_FAILED_CALLING:
                case Api.EAirCallbackType.AIR_CALLBACK_DETECTED_ROOTING:
                case Api.EAirCallbackType.AIR_CALLBACK_DETECTED_SUSPICIOUS_TOOL:
                case Api.EAirCallbackType.AIR_CALLBACK_REPACKAGED_SUSPICIOUS_APP:
                {
                    break;
                }
                default:
                {
                    break;
                }
            }
        }
    }
}
