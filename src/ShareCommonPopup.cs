/*
 * Popup form of the WeChat share flow. InitData stores the type and a callback, and picks images
 * in the same way as ShareCommon: TURNTABLE uses the second share image path, and everything else
 * uses the first. A friend share checks the network and WeChat first. When the result arrives,
 * shareResult shows a success or failure message, invokes the callback and closes the popup, in
 * that order.
 */
using UnityEngine;
using XLua;

public class ShareCommonPopup : LPCommonPopup
{
    /// <summary>
    /// Has the same (code, result) shape as shareResult, so a caller's handler receives the raw
    /// share outcome.
    /// </summary>
    public delegate void onCallBack(int code, string result);
    private onCallBack _onResult;

    private SHAREWEIXINTYPE _shareType;

    // 分享图标（均文件名）
    private string _imageSmart;

    // 分享图标（均文件名）
    private string _imageMax;

    /// <summary>
    /// 初始化数据  
    /// </summary>
    /// <param name="OnResult"></param>
    public void InitData(SHAREWEIXINTYPE type,onCallBack OnResult)
    {
        _shareType = type;
        // The stored callback is invoked by shareResult in this class.
        _onResult = OnResult;

        // There is no INVITE case here, so INVITE falls to default and gets the same images as
        // LEVEL.
        switch (type)
        {
            case SHAREWEIXINTYPE.TURNTABLE:
                _imageSmart = "WechatSharethumb1.jpg";
                _imageMax = Intro._shareImagePath[1];
                break;

            case SHAREWEIXINTYPE.LEVEL:
                _imageSmart = "WechatSharethumb.jpg";
                _imageMax = Intro._shareImagePath[0];
                break;

            default:
                _imageSmart = "WechatSharethumb.jpg";
                _imageMax = Intro._shareImagePath[0];
                break;
        }
    }
    public void OnShareCircleButtonOnClick()
    {
        Logger.Log("Unity OnShareButtonOnClick");

        if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
            return;
        }
    }


    public void OnShareFriendButtonOnClick()
    {
        if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
            return;
        }

        Logger.Log("Unity OnShareButtonOnClick");

        if (!WeiXinShareAOSUtil.instance.isWXAppInstalledAndSupported())
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_err_no_install_wexin"));
            return;
        }

        WeiXinShareAOSUtil.instance.shareToWXFrends(shareResult);
    }

    public void shareResult(int code, string result)
    {
        Logger.Log("Unity shareResult code : " + code + " result : " + result);

        // Unlike ShareCommon, the message shows even when a callback is set; code 0 is success.
        if (code == 0)
        {
            Logger.Log("share successful");
            LPCommonShowItems.instance.SetInfo(Localization.Get("lp_share_successe"));
        }
        else
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lp_share_failed"));
        }
        // The callback runs before the popup closes.
        if (_onResult != null) _onResult(code, result);
        this.OnClosePopupButtonClicked();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        _onResult = null;
        // Cleared on destroy so a later InitData starts from NONE.
        _shareType = SHAREWEIXINTYPE.NONE;
        _imageSmart = null;
        _imageMax = null;
    }
}
