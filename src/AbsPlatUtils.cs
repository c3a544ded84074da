using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using XLua;

[Hotfix]
public abstract class AbsPlatUtils : MonoBehaviour
{
    public enum UserAction
    {
        create = 0,
        login = 1,
        levelup = 2,
        logout
    }

    private bool _isSdkInitSuccess = false;
    private bool _isGameVerOK = false;
    private bool _isGServerLoginEnabled = false;
    static private AbsPlatUtils mIns = null;

    public static AbsPlatUtils instance
    {
        get
        {
            if (mIns == null)
            {
                GameObject platUtils = new GameObject("PlatformUtils");
                DontDestroyOnLoad(platUtils);
#if CHANNEL_IOS_WECHAT
        mIns = platUtils.AddComponent<PlatWxUtils>();
#elif CHANNEL_ANDROID_LEMON_WECHAT
        mIns = platUtils.AddComponent<PlatLemonUtils>();
#endif
                mIns.Init(platUtils);
            }

            return mIns;
        }
    }

    public virtual void InitResult(string msg)
    {
        Debug.Log("InitResult " + msg);

        Dictionary<string, object> obj = (Dictionary<string, object>)MiniJSON.Json.Deserialize(msg);
        string errno = obj["errno"].ToString();
        _isSdkInitSuccess = (errno == "0");

        CheckLogin();
    }

    public virtual void SetGameVersionStatus(int status)
    {
        Debug.Log("SetGameVersionStatus " + status);
        if (status == 0 || status == 1)
        {
            _isGameVerOK = true;
        }

        CheckLogin();
    }

    public virtual void EnableGameServerLogin()
    {
        _isGServerLoginEnabled = true;

        Debug.Log("EnableGameServerLogin:" + _isGServerLoginEnabled);
        CheckLogin();
    }

    private void CheckLogin()
    {
        Debug.Log("CheckLogin");

        if (_isSdkInitSuccess && _isGameVerOK && _isGServerLoginEnabled && !LPCommon.IsOfflineLogin)
        {
            Login();
        }
    }

    public abstract string GetAppID();
    public abstract string GetChannelID();
    public abstract string GetUID();
    public abstract string GetToken();
    public abstract string GetPayURI();
    public abstract bool GetIsCanBind();
    public abstract bool GetHasBound();
    public abstract bool GetIsCanSwitchAccount();


    public abstract void Init(GameObject go);
    public abstract void Login();
    public abstract void LoginResult(string msg);
    public abstract void SetLoginUserInfo(RES_GetPlatformInfo msg);
    
    public abstract void Pay(string serverId, long orderNo, string goodsId, string goodsCount
        , string totalPrice);
    public abstract void PayResult(string msg);

    public abstract void SwitchAccount();
    public abstract void SwitchAccountResult(string msg);

    public abstract void Binding();

    public abstract void Logout();
    public abstract void LogoutResult(string msg);

    public abstract void Quit();
    public abstract void QuitResult(string msg);

    public abstract void Pause();
    public abstract void ReportUserInfo(UserAction action);
}
