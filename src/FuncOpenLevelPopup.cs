
/// <summary>
/// Popup that tells the player at which level a function opens. It shows a localized message filled
/// with the function's open level and name, together with a downloaded image for that function. On
/// close it frees the image and, if no other popup is still enabled, scrolls the stage view to the
/// player's last level and opens that level.
/// </summary>
public class FuncOpenLevelPopup : LPCommonPopup
{
    public UILabel label;
    public UITexture img;
    private FunctionBean _func;
    public void InitPopup(FunctionBean func, System.Action next)
    {
        SetFunc(func);
        SetDelegate(next, false);
    }
    private void SetFunc(FunctionBean func)
    {
        _func = func;
        // The name key is built from the function id; for example, id 5 reads "lb_func_5_name",
        // and the open level fills the first format slot.
        label.text = string.Format(Localization.Get("lb_func_open_condition"), func.openLevel, Localization.Get("lb_func_" + func.id + "_name"));
        img.mainTexture = LPDownload.instance.Load(LPDownload.eResourceType.FUNC_OPEN_IMG, func.id.ToString()) as UnityEngine.Texture2D;
    }

    public void OnOkay()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        // Frees the texture loaded in SetFunc, using the same resource type and id string.
        LPDownload.instance.Unload(LPDownload.eResourceType.FUNC_OPEN_IMG, _func.id.ToString());
        // OnHidden is registered as the close delegate before closing, so it runs when this popup
        // is hidden.
        SetDelegate(OnHidden, false);
        OnClosePopupButtonClicked();
    }

    void OnHidden()
    {
        // The view jumps to the last level only when this was the final enabled popup, so it does
        // not happen while other popups are still open.
        if (PopupManager.instance.enabledPopupsCount == 0)
        {
            var levelPlayInfos = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;
            int curLevel = LPCommon.instance.lastLevel;
            int curIndex = HorizontalStageController.instance.GetStageIndex(curLevel);

            HorizontalStageController.instance.GoToPosition(curIndex, curLevel, int.MaxValue, null);
            LPPopupController.instance.GotoLevel(curLevel);
        }
    }

    private void OpenChapterUnlock(int stageidx)
    {
        var req = new REQ_GetStageOpenFriendHelpTimes();
        req.nUserNo = LPCommon.instance.user._number;
        req.nUnlockStage = (ushort)(stageidx + 1);
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
    }
}
