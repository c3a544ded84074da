/*
 * Sets the SDK's release phase, initializes it with a callback listener and the argument 1, then
 * passes it the user id.
 */
using ArmorSdk.Unity.Api;
using UnityEngine;
public class AirArmorSDK
{
    public static void initArmSdk(string uid)
    {
        Debug.Log(" AirArmorSDK  initArmSdk:uid = " + uid);
        Api.AirSetPhase(Api.EAirPhase.AIR_PHASE_RELEASE);
        Api.AirInitialize(new ArmorSDKManager.AirCallbackListener(), 1);
        Api.AirSetUserId(uid);
    }
}
