/*
 * Fills the platform hooks for a channel that has no external SDK. Identity getters return fixed
 * values, initialization reports success at once, and most result, payment and reporting hooks do
 * nothing. Login hands off to the game's own verification popup, switching account restarts the
 * game, and quitting goes to the network controller's escape handling.
 */
using System;
using UnityEngine;
using MiniJSON;

public sealed class PlatLemonUtils : AbsPlatUtils
{
    public override string GetAppID()
    {
        return "0";
    }
    public override string GetChannelID()
    {
        return "1002";
    }
    public override string GetUID()
    {
        return "0";
    }
    public override string GetToken()
    {
        return System.String.Empty;
    }
    public override string GetPayURI()
    {
        return System.String.Empty;
    }
    public override bool GetIsCanBind()
    {
        return false;
    }
    public override bool GetHasBound()
    {
        return true;
    }
    public override bool GetIsCanSwitchAccount()
    {
        return true;
    }

    /// <summary>
    /// An errno of "0" marks SDK init as successful in the base class. The automatic Login call
    /// then waits only on the game version status, on game-server login being enabled, and on the
    /// session not being an offline login.
    /// </summary>
    public override void Init(GameObject go)
    {
        base.InitResult("{\"errno\":\"0\"}");
    }

    public override void Login()
    {
        Debug.Log("Login");

        LPPopupController.instance.RequestUserVerify_new();
    }

    public override void LoginResult(string msg)
    {
    }
    public override void SetLoginUserInfo(RES_GetPlatformInfo msg)
    {
    }

    public override void Pay(string serverId, long orderNo, string goodsId, string goodsCount
        , string totalPrice)
    {
    }
    public override void PayResult(string msg)
    {
    }


    public override void SwitchAccount()
    {
        LPSwitchPlayerRestartGame.instance.RestartGame();
    }
    public override void SwitchAccountResult(string msg)
    {
    }


    public override void Binding()
    {
    }


    public override void Logout()
    {

    }
    public override void LogoutResult(string msg)
    {
    }

    public override void Quit()
    {
        NetworkController.instance.HandleInGameEscape();
    }
    public override void QuitResult(string msg)
    {
    }

    public override void Pause()
    {
    }
    public override void ReportUserInfo(UserAction action)
    {
    }
}
