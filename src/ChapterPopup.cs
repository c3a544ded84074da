/*
 * A popup that unlocks a chapter with rubies, friend help or map keys; the coin controls exist but
 * are switched off by the lock setter. InitPopup fills the cost labels through property setters,
 * takes pooled decoration objects from the lobby flyweights, loads the chapter intro texture and
 * publishes the stage as the one being unlocked. Each button handler checks that the next stage's
 * assets are downloaded, that no network response is pending and that the player has reached the
 * chapter. Only then does it confirm and request the unlock through HorizontalStageController.
 * RemoveAll gives back the pooled objects and the texture, and OnDestroy calls it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

public class ChapterPopup : LPCommonPopup
{
    /// <summary>
    /// Set by InitPopup and read by every button handler, so the handlers need InitPopup to have
    /// run with a non-null stage.
    /// </summary>
    private HorizontalStageData _stageData;
    [SerializeField]
    private UILabel _ruby;
    /// <summary>
    /// The cost fields are written through their properties so the matching label updates as well.
    /// Most handlers read costs from _stageData rather than from these fields.
    /// </summary>
    private int _rubyCost;
    [SerializeField]
    private UILabel _coin;
    private int _coinCost;
    [SerializeField]
    private UILabel _help;
    private int _helpCost;
    /// <summary>
    /// The friend help received so far, set by UpdateHelpTimes. The help handler compares it with
    /// the help cost to decide whether help alone unlocks the chapter.
    /// </summary>
    private int _helpCount;
    [SerializeField]
    private UILabel _keys;
    private int _keysCost;
    [SerializeField]
    private UILabel _keysTotal;
    [SerializeField]
    private Transform _anchor;
    /// <summary>
    /// Pooled objects taken in InitPopup. RemoveAll hands them back to the flyweights and empties
    /// the list.
    /// </summary>
    private List<GameObject> _lstObject = new List<GameObject>();
    [SerializeField]
    private UITexture _chapterImage;
    [SerializeField]
    private UIButton _rubyButton;
    [SerializeField]
    private UIButton _coinButton;
    [SerializeField]
    private UIButton _helpButton;
    [SerializeField]
    private UIButton _keysButton;
    [SerializeField]
    private GameObject _rubyObjects;
    [SerializeField]
    private GameObject _coinObjects;
    [SerializeField]
    private GameObject _helpObjects;
    [SerializeField]
    private GameObject _keysObjects;
    [SerializeField]
    private GameObject _balloon;
    /// <summary>
    /// Set to true once a balloon has been acquired. While it is true, the balloon loop in
    /// InitPopup stops at its first entry.
    /// </summary>
    private bool _isLoadHorizontalBalloon;
    /// <summary>
    /// The name of the loaded intro texture, or empty when none is held. RemoveAll unloads only
    /// when this is non-empty.
    /// </summary>
    private string _path = string.Empty;
    private bool _isLocked;
    private Action _okay;

    [HotFix]
    public ChapterPopup()
    {
    }

    [HotFix]
    public void InitPopup(HorizontalStageData stageData, Action next)
    {
        // The delegate is stored before the null check, so a null stage still leaves the
        // continuation set but skips all other setup.
        base.SetDelegate(next, false);
        if (stageData == null)
        {
            return;
        }
        this._stageData = stageData;
        // Set through the property so the buttons and their object groups match the lock state.
        this.isLocked = this._stageData.isLocked;
        // The balloon shows only for a locked chapter whose start level the player has reached.
        // With startLevel 120 it shows at lastLevel 130 and is hidden at lastLevel 110.
        if (this._isLocked && (this._stageData.startLevel <= LPCommon.instance.lastLevel))
        {
            this._balloon.SetActive(true);
        }
        else
        {
            this._balloon.SetActive(false);
        }
        // Each setter also rewrites its label. The helpCost setter renders "(count/cost)" using
        // whatever help count is held at that moment.
        this.rubyCost = this._stageData.rubyCost;
        this.coinCost = this._stageData.coinCost;
        this.helpCost = this._stageData.helpCost;
        this.keysCost = this._stageData.keysCost;
        USER_ITEM bagItem = LPCommon.instance.GetBagItem(CommonRewardType.CRT_MAP_KEY);
        // Shows the owned map key count in parentheses after the localized label.
        this._keysTotal.text = "(" + Localization.Get("lobby_own") + bagItem.nRemainCount + ")";
        using (List<DecoData>.Enumerator enumerator = this._stageData.lstIntroDeco.GetEnumerator())
        {
            GameObject _stageObject;
            HorizontalDeco component;
            while (enumerator.MoveNext())
            {
                DecoData current = enumerator.Current;
                // The object acquired with id 3 is used as a deco, and later loops use ids 6, 7
                // and 9 for animation, sprite and balloon objects. A null result skips that entry.
                _stageObject = (GameObject) NewLobbyControl.instance.flyweights.Acquire(3);
                if (_stageObject != null)
                {
                    component = _stageObject.GetComponent<HorizontalDeco>();
                    component.Init(current, this._anchor, null);
                    // Tracked so RemoveAll can return it to the pool.
                    this._lstObject.Add(_stageObject);
                }
            }
        }
        using (List<AniData>.Enumerator enumerator2 = this._stageData.lstIntroAni.GetEnumerator())
        {
            GameObject _stageObject;
            HorizontalAni component;
            while (enumerator2.MoveNext())
            {
                AniData current = enumerator2.Current;
                _stageObject = (GameObject) NewLobbyControl.instance.flyweights.Acquire(6);
                if (_stageObject != null)
                {
                    component = _stageObject.GetComponent<HorizontalAni>();
                    component.Init(current, this._anchor, null);
                    this._lstObject.Add(_stageObject);
                }
            }
        }
        using (List<SpriteData>.Enumerator enumerator3 = this._stageData.lstIntroSprite.GetEnumerator())
        {
            GameObject _stageObject;
            HorizontalSprite component;
            while (enumerator3.MoveNext())
            {
                SpriteData current = enumerator3.Current;
                _stageObject = (GameObject) NewLobbyControl.instance.flyweights.Acquire(7);
                if (_stageObject != null)
                {
                    component = _stageObject.GetComponent<HorizontalSprite>();
                    component.Init(current, this._anchor, null);
                    this._lstObject.Add(_stageObject);
                }
            }
        }
        using (List<BalloonData>.Enumerator enumerator4 = this._stageData.lstIntroBalloon.GetEnumerator())
        {
            GameObject _stageObject;
            HorizontalBalloon component;
            while (enumerator4.MoveNext())
            {
                BalloonData current = enumerator4.Current;
                if (this._isLoadHorizontalBalloon)
                {
                    // Only one balloon is loaded; the rest of the setup below still runs.
                    break;
                }
                _stageObject = (GameObject) NewLobbyControl.instance.flyweights.Acquire(9);
                if (_stageObject != null)
                {
                    component = _stageObject.GetComponent<HorizontalBalloon>();
                    component.Init(current, this._anchor, null);
                    // The balloon is set up with its sprite hidden.
                    component.isSpriteShown = false;
                    this._lstObject.Add(_stageObject);
                    this._isLoadHorizontalBalloon = true;
                }
            }
        }
        // An empty intro name means no chapter art, so the image is cleared and nothing is
        // recorded for unloading.
        if (this._stageData.intro != string.Empty)
        {
            Texture2D mainTexture = LPDownload.instance.Load(LPDownload.eResourceType.CHAPTER, this._stageData.intro) as Texture2D;
            if (mainTexture != null)
            {
                this._chapterImage.mainTexture = mainTexture;
                this._chapterImage.MakePixelPerfect();
                // The path is recorded only after a successful load, so RemoveAll unloads exactly
                // what was loaded.
                this._path = this._stageData.intro;
            }
            else
            {
                // A failed load shows an invalid-file dialog whose OK sends the player to login.
                // _path stays empty so RemoveAll will not unload it.
                LPCommonDialog.ShowOkay(Localization.Get("lb_invalid_file"), delegate {
                    LPCommon.instance.GotoLogin();
                });
                this._chapterImage.mainTexture = null;
                this._path = string.Empty;
            }
        }
        else
        {
            this._chapterImage.mainTexture = null;
            this._path = string.Empty;
        }
        // Published on LPCommon as the stage being unlocked, even when the intro image failed to
        // load.
        LPCommon.instance.curUnlockingStageData = stageData;
    }

    [HotFix]
    public void OnButtonClickedCoin()
    {
        // Checks the next stage (index + 1). If its priority assets are missing, a download is
        // started with index + 4 and the click ends there.
        if (!LPSimpleDownload.instance.IsPriprityAllLoaded(this._stageData.index + 1))
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_next_stage_map_not_downloaded"), null);
            LPSimpleDownload.instance.StartDownload(this._stageData.index + 4);
        }
        else if (!NetworkController.isWaitingForResponse)
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            string str = string.Format(Localization.Get("lb_use_coin_to_open_chapter"), this._stageData.coinCost);
            // A chapter whose start level is above the player's last level cannot be opened yet.
            if (this._stageData.startLevel > LPCommon.instance.lastLevel)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_cant_open_chapter"));
            }
            else if (!NetworkProxy.isNetWorkReachable())
            {
                LPCommonDialog.ShowYesNo(str, delegate {
                    if (LPCommon.instance.friendCoin < this._stageData.coinCost)
                    {
                        LPCommonShowItems.instance.SetInfo(Localization.Get("lobby_shortage_of_coin"));
                    }
                    else
                    {
                        this.RequestUnlockChapterByCoin();
                    }
                }, null, "msg_btn_yes", "msg_btn_no", 0);
            }
            else
            {
                // Online, a coin purchase is started instead. It passes RequestUnlockChapterByRuby
                // as the callback argument, with this popup as extra data.
                PurchaseInfo.Reset(PurchaseType.Coin, PayType.Coin, this._stageData.rubyCost, this._stageData.coinCost, false, string.Empty, null, new Action(this.RequestUnlockChapterByRuby), new object[] { this });
                Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
            }
        }
    }

    [HotFix]
    public void OnButtonClickedHelp()
    {
        // During the tutorial, the click only advances to the Outside_18 step and does nothing
        // else.
        if (TutorialManager.instance.isOnGoing)
        {
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_18, true);
            return;
        }
        NewbieDotController.Send("popup", "touch", base.GetName(), "askhelp");
        if (!LPSimpleDownload.instance.IsPriprityAllLoaded(this._stageData.index + 1))
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_next_stage_map_not_downloaded"), null);
            LPSimpleDownload.instance.StartDownload(this._stageData.index + 4);
        }
        else if (!NetworkProxy.isNetWorkReachable())
        {
            LPCommonDialog.ShowOkay(Localization.Get("offline_need_network"), null);
        }
        else if (!NetworkController.isWaitingForResponse)
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            if (this._stageData.startLevel > LPCommon.instance.lastLevel)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_cant_open_chapter"));
            }
            else
            {
                // The popup closes before the unlock request or the help-list query is sent.
                this.OnOkay();
                // With a count of 3 and a cost of 3 the chapter unlocks directly. With a count of
                // 2 the server is asked for the friend help list instead.
                if (this.helpCount >= this.helpCost)
                {
                    this.RequestUnlockChapterByFriend();
                }
                else
                {
                    REQ_GetStageOpenFriendHelpList message = new REQ_GetStageOpenFriendHelpList {
                        nUserNo = LPCommon.instance.user._number
                    };
                    NetworkController.instance.HttpAsyncCall(message, true, false, -1L, "rest/");
                }
            }
        }
    }

    [HotFix]
    public void OnButtonClickedKeys()
    {
        if (TutorialManager.instance.isOnGoing)
        {
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_18, true);
            return;
        }
        NewbieDotController.Send("popup", "touch", base.GetName(), "key");
        if (!LPSimpleDownload.instance.IsPriprityAllLoaded(this._stageData.index + 1))
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_next_stage_map_not_downloaded"), null);
            LPSimpleDownload.instance.StartDownload(this._stageData.index + 4);
        }
        else if (!NetworkController.isWaitingForResponse)
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            if (this._stageData.startLevel > LPCommon.instance.lastLevel)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_cant_open_chapter"));
            }
            else
            {
                USER_ITEM bagItem = LPCommon.instance.GetBagItem(CommonRewardType.CRT_MAP_KEY);
                // Owned keys are compared with the stage's key cost. For example, 2 owned against
                // a cost of 5 shows a shortage message with both numbers.
                if ((long) bagItem.nRemainCount < this._stageData.keysCost)
                {
                    LPCommonDialog.ShowOkay(string.Format(Localization.Get("lb_no_enough_keys_to_open_chapter"), this._stageData.keysCost, bagItem.nRemainCount), null);
                }
                else
                {
                    string msg = string.Format(Localization.Get("lb_use_keys_to_open_chapter"), this._stageData.keysCost, bagItem.nRemainCount);
                    // The keys request is sent only after the player confirms.
                    LPCommonDialog.ShowYesNo(msg, delegate {
                        this.RequestUnlockChapterByKeys();
                    }, null, "msg_btn_yes", "msg_btn_no", 0);
                }
            }
        }
    }

    [HotFix]
    public void OnButtonClickedRuby()
    {
        // Unlike the help and keys handlers, this one has no tutorial shortcut.
        NewbieDotController.Send("popup", "touch", base.GetName(), "ruby");
        if (!LPSimpleDownload.instance.IsPriprityAllLoaded(this._stageData.index + 1))
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_next_stage_map_not_downloaded"), null);
            LPSimpleDownload.instance.StartDownload(this._stageData.index + 4);
        }
        else if (!NetworkController.isWaitingForResponse)
        {
            Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
            if (this._stageData.startLevel > LPCommon.instance.lastLevel)
            {
                LPCommonShowItems.instance.SetInfo(Localization.Get("lb_cant_open_chapter"));
            }
            else
            {
                string msg = string.Format(Localization.Get("lb_use_rubi_to_open_chapter"), this._stageData.rubyCost);
                // Confirming starts a diamond purchase for the chapter with this popup as extra
                // data. This method itself sends no unlock request.
                LPCommonDialog.ShowYesNo(msg, delegate {
                    PurchaseInfo.Reset(PurchaseType.Chapter, PayType.Diamond, this._stageData.rubyCost, string.Empty, (Action) null, new object[] { this });
                    Singleton<PurchaseManager>.Instance.Purchase(PurchaseInfo.Current);
                }, null, "msg_btn_yes", "msg_btn_no", 0);
            }
        }
    }

    [HotFix]
    public void OnOkay()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        base.OnClosePopupButtonClicked();
    }

    [HotFix]
    public void RemoveAll()
    {
        // The null check covers calls made after OnDestroy has nulled the list.
        if (this._lstObject != null)
        {
            // If the lobby or its pool is gone, nothing is released, but the list is still
            // cleared.
            if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
            {
                using (List<GameObject>.Enumerator enumerator = this._lstObject.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GameObject item = enumerator.Current;
                        // Destroyed objects test false under Unity's object bool and are skipped.
                        if (item)
                        {
                            NewLobbyControl.instance.flyweights.Release(item);
                        }
                    }
                }
            }
            this._lstObject.Clear();
        }
        // The image is cleared before the texture is unloaded. Resetting the path makes a second
        // call leave the texture alone.
        if (this._path != string.Empty)
        {
            this._chapterImage.mainTexture = null;
            LPDownload.instance.Unload(LPDownload.eResourceType.CHAPTER, this._path);
            this._path = string.Empty;
        }
    }

    [HotFix]
    public void RequestUnlockChapterByCoin()
    {
        // Each unlock request sends a method code, the cost cast to ushort and the next stage
        // number, index + 1. The codes are 2 for coin and keys, 1 for help and 3 for ruby. Costs
        // above 65535 wrap in the cast, so 70000 becomes 4464.
        HorizontalStageController.instance.RequestUnlockChapter(2, (ushort) this._stageData.coinCost, (ushort) (this._stageData.index + 1));
    }

    [HotFix]
    public void RequestUnlockChapterByFriend()
    {
        HorizontalStageController.instance.RequestUnlockChapter(1, (ushort) this._stageData.helpCost, (ushort) (this._stageData.index + 1));
    }

    [HotFix]
    public void RequestUnlockChapterByKeys()
    {
        HorizontalStageController.instance.RequestUnlockChapter(2, (ushort) this._stageData.keysCost, (ushort) (this._stageData.index + 1));
    }

    [HotFix]
    public void RequestUnlockChapterByRuby()
    {
        HorizontalStageController.instance.RequestUnlockChapter(3, (ushort) this._stageData.rubyCost, (ushort) (this._stageData.index + 1));
    }

    [HotFix]
    public void ShowRubyShop()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        // The ruby goods list is requested only when the ruby shop popup is not already open.
        if (!PopupManager.instance.IsPopupShown<RubyShopPopup>())
        {
            REQ_GetRubyGoodsList message = new REQ_GetRubyGoodsList {
                userNo = LPCommon.instance.user._number
            };
            NetworkController.instance.HttpAsyncCall(message, true, false, -1L, "rest/");
        }
    }

    [HotFix]
    public void UpdateHelpTimes(int helpTimes)
    {
        // Set through the property so the help label refreshes with the new count.
        this.helpCount = helpTimes;
    }

    [HotFix]
    public int coinCost
    {
        get
        {
            return this._coinCost;
        }
        set
        {
            this._coinCost = value;
            this._coin.text = value.ToString();
        }
    }

    [HotFix]
    public int helpCost
    {
        get
        {
            return this._helpCost;
        }
        set
        {
            this._helpCost = value;
            // For example, a count of 2 and a cost of 5 give "(2/5)". The helpCount setter builds
            // the same text, so the label is consistent whichever value is set last.
            this._help.text = "(" + this._helpCount + "/" + this._helpCost + ")";
        }
    }

    [HotFix]
    public int helpCount
    {
        get
        {
            return this._helpCount;
        }
        set
        {
            this._helpCount = value;
            this._help.text = "(" + this._helpCount + "/" + this._helpCost + ")";
        }
    }

    [HotFix]
    public bool isLocked
    {
        get
        {
            return this._isLocked;
        }
        set
        {
            this._isLocked = value;
            // The ruby, help and keys controls follow the lock state. The coin button and its
            // objects are switched off in both cases.
            this._rubyButton.isEnabled = this._isLocked;
            this._coinButton.isEnabled = false;
            this._helpButton.isEnabled = this._isLocked;
            this._keysButton.isEnabled = this._isLocked;
            this._rubyObjects.SetActive(this._isLocked);
            this._coinObjects.SetActive(false);
            this._helpObjects.SetActive(this._isLocked);
            this._keysObjects.SetActive(this._isLocked);
        }
    }

    [HotFix]
    public int keysCost
    {
        get
        {
            return this._keysCost;
        }
        set
        {
            this._keysCost = value;
            this._keys.text = value.ToString();
        }
    }

    [HotFix]
    public int rubyCost
    {
        get
        {
            return this._rubyCost;
        }
        set
        {
            this._rubyCost = value;
            this._ruby.text = value.ToString();
        }
    }

    [HotFix]
    public override void OnDestroy()
    {
        // RemoveAll must run before the fields are nulled, because it uses the list, the path and
        // the chapter image.
        this.RemoveAll();
        this._lstObject = null;
        this._stageData = null;
        this._ruby = null;
        this._coin = null;
        this._help = null;
        this._keys = null;
        this._anchor = null;
        this._rubyButton = null;
        this._coinButton = null;
        this._helpButton = null;
        this._keysButton = null;
        this._rubyObjects = null;
        this._coinObjects = null;
        this._helpObjects = null;
        this._keysObjects = null;
        this._balloon = null;
        this._chapterImage = null;
        // The base popup's teardown runs last, after this popup has released its own resources.
        base.OnDestroy();
    }
}
