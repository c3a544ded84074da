/*
 * Shows a reward-result popup: it plays a reveal animation and sets up the icon, count,
 * description and buttons for one of three sources. SetInfo handles the treasure-box result,
 * SetExchangeItemInfo an exchange-shop reward and SetTurnTableInfo a roulette spin. Each sets its
 * own buttons and then calls InitData, which resets layout, picks sprites and text by reward type,
 * and starts the animation and sound. The exchange and roulette setters each clear the other's
 * stored message. OnTurnTableCloseClick later reads those messages to decide on the go-to-mail
 * dialog, and passes on the stored coin and ruby amounts.
 */
using UnityEngine;

/// <summary>
/// FriendPoint ガチャ。
/// </summary>
public class FriendPointGachaPopup : LPCommonPopup
{
// Member Field
    public GameObject _showLater;
    public UISprite _resultItem;
    public UISprite _resultItem_glow;
    public UISprite _rubyCount;
    public Animation _halo;
    public Animation _halo_parent;

    public Transform _result_halo_parent;
    public Transform _result;
    public Transform _oven_particle01;
    public Transform _open_door_particle;

    public UILabel _item_desc;
    public GameObject okButton;

    public GameObject _awardTexture = null;
    public GameObject Ok2Btn;
    public GameObject ShareBtn;
    
    public UILabel _countLabel;

    // 回りくどいロジックだがこれで取りあえず
    private TurnTableMaterialRewardBean _turnRewardExchangeItem;
    /// <summary>
    /// Roulette response kept for the close handler, where a type of 1 triggers the go-to-mail
    /// dialog.
    /// </summary>
    private RES_ExecuteTurnTable _executeTurnTableItem;
    /// <summary>
    /// Filled by SetTurnTableInfo from the reward type and amount, then handed to
    /// RefreshRubyAndCoinEff when the roulette result is closed.
    /// </summary>
    private int addCoin = 0;
    private int addRuby = 0;


    public override void OnDestroy()
    {
        base.OnDestroy();
        _showLater = null;
        _resultItem = null;
        _resultItem_glow = null;
        _rubyCount = null;
        _item_desc = null;
        _halo = null;
        _halo_parent = null;
        _result_halo_parent = null;
        _result = null;
        _oven_particle01 = null;
        _open_door_particle = null;
        _awardTexture = null;
        _turnRewardExchangeItem = null;
        _executeTurnTableItem = null;
        _countLabel = null;
    }

    /// <summary>
    /// Treasure-box path: only the single OK button is shown, and the count label and downloaded
    /// texture stay hidden.
    /// </summary>
    public void SetInfo(RES_V120_TreasureBoxOpen info)
    {
        gameObject.SetActive(true);
        okButton.SetActive(true);
        Ok2Btn.SetActive(false);
        ShareBtn.SetActive(false);
        _countLabel.gameObject.SetActive(false);
        _item_desc.gameObject.SetActive(true);
        _resultItem.gameObject.SetActive(true);
        _awardTexture.SetActive(false);
        InitData(info.nRewardType);
        // The delay is the length of the popup's default Animation clip, the same clip InitData
        // has just started, so ShowLaterObject runs when the reveal ends.
        Invoke("ShowLaterObject", GetComponent<Animation>().clip.length);
    }
    // 交換所アイテムを加工
    public void SetExchangeItemInfo(RES_AcceptMaterialReward msg)
    {
        gameObject.SetActive(true);
        okButton.SetActive(false);
        Ok2Btn.SetActive(true);
        ShareBtn.SetActive(true);
        _countLabel.gameObject.SetActive(false);

        _executeTurnTableItem = null;

        _turnRewardExchangeItem = msg.turnTableMaterialReward.turnTableMaterialReward.getTurnTableMaterialRewardBean();
        // Clearing first means that if Load returns nothing or a non-Texture2D, the `as` cast
        // yields null and the previous award image is not left on screen.
        _awardTexture.GetComponent<UITexture>().mainTexture = null;
        // The resource name is the prefix plus the numeric reward type, for example type 5 gives
        // "TurntableAwarde_5".
        _awardTexture.GetComponent<UITexture>().mainTexture = LPDownload.instance.Load(LPDownload.eResourceType.ACTIVITY, "TurntableAwarde_" + msg.turnTableMaterialReward.turnTableMaterialReward.getTurnTableMaterialRewardBean().getType()) as Texture2D;
        _awardTexture.SetActive(true);
        _resultItem.gameObject.SetActive(false);

        // InitData switches the description back on, so it has to be hidden after this call, not
        // before.
        InitData((CommonRewardType)msg.turnTableMaterialReward.turnTableMaterialReward.getTurnTableMaterialRewardBean().getType());
        _item_desc.gameObject.SetActive(false);
    }
    // ルーレットアイテムを加工
    public void SetTurnTableInfo(RES_ExecuteTurnTable msg)
    {
        gameObject.SetActive(true);
        okButton.SetActive(false);
        Ok2Btn.SetActive(true);
        // Only x is changed, y and z are kept. Ok2Btn moves to -180 to sit beside a visible share
        // button, or to 0 to centre alone.
        Vector3 actV3 = Ok2Btn.transform.localPosition;

        if (FuncOpenHelper.instance.IsFuncShown(FunctionType.SHARE))
        {
            ShareBtn.SetActive(true);
            actV3.x = -180;
        }
        else
        {
            ShareBtn.SetActive(false);
            actV3.x = 0;
        }
        Ok2Btn.transform.localPosition = actV3;

        _countLabel.gameObject.SetActive(false);

        _turnRewardExchangeItem = null;

        _executeTurnTableItem = msg;

        addCoin = 0;
        addRuby = 0;

        // Reward type 3 counts as coin and 1 as ruby, other types leave both at zero; for example
        // type 1 with amount 50 gives addRuby 50 and addCoin 0.
        switch(msg.rewardType)
        {
            case 3:
                this.addCoin = msg.rewardAmount;
                break;
            case 1:
                this.addRuby = msg.rewardAmount;
                break;
            default:
                break;
        }

        // Type 2 uses the sprite picked in InitData; any other type shows the downloaded award
        // texture.
        if (msg.type == 2)
        {
            _awardTexture.SetActive(false);
            _resultItem.gameObject.SetActive(true);
        }
        else
        {
            _awardTexture.GetComponent<UITexture>().mainTexture = null;
            _awardTexture.GetComponent<UITexture>().mainTexture = LPDownload.instance.Load(LPDownload.eResourceType.ACTIVITY, "TurntableAwarde_" + msg.rewardType) as Texture2D;
            _awardTexture.SetActive(true);
            _resultItem.gameObject.SetActive(false);
        }

        InitData((CommonRewardType)msg.rewardType);
        // For example an amount of 3 shows "x3". The lines after InitData override its visibility
        // choices: the count label replaces _rubyCount, and the description stays hidden.
        _countLabel.text = "x" + msg.rewardAmount;
        _countLabel.gameObject.SetActive(true);
        _item_desc.gameObject.SetActive(false);
        _rubyCount.gameObject.SetActive(false);


    }
    private void InitData(CommonRewardType type)
    {
        ignoreEscape = true;

        Logger.Log(" type  " + type + " rewardType " + type  );

        _rubyCount.gameObject.SetActive(false);

        // Reset
        _result_halo_parent.localPosition = Vector3.zero;
        _result.localPosition = Vector3.zero;
        _oven_particle01.localPosition = Vector3.zero;
        _open_door_particle.localPosition = Vector3.zero;

        _item_desc.gameObject.SetActive(true);
        _item_desc.text = Localization.Get("lobby_luckybox_result_desc");
        string itemName = string.Empty;
        // The glow uses the same sprite name as the item so the two stay matched.
        _resultItem.spriteName = ItemUtils.GetSpriteNameByRewardType(type);
        _resultItem_glow.spriteName = ItemUtils.GetSpriteNameByRewardType(type);

        switch (type)
        {
            case CommonRewardType.CRT_ADDMOVE_THREE:
                itemName = "item_text_move3";
                break;
            case CommonRewardType.CRT_ADDMOVE_FIVE:
                itemName = "item_text_move5";
                break;
            case CommonRewardType.CRT_MIX_BALL:
                itemName = "item_text_mixball";
                break;
            case CommonRewardType.CRT_HAMMER:
                itemName = "item_text_Hammer";
                break;
            case CommonRewardType.CRT_MAGICSTICK:
                itemName = "item_text_magicstick";
                break;
            case CommonRewardType.CRT_RAINBOW_BALL:
                itemName = "item_text_rainbow";
                break;
            case CommonRewardType.CRT_REFRESH:
                itemName = "item_text_Refresh";
                break;
            case CommonRewardType.CRT_MAGIC_HAND:
                itemName = "item_text_magicglove";
                break;
            case CommonRewardType.CRT_FRIEND_COIN:
                itemName = "item_text_coin";
                break;
            case CommonRewardType.CRT_TIMEBASE_FREEHEART_1HOUR:
                itemName = "item_text_heart_1h";
                break;
            case CommonRewardType.CRT_MOVE_BUFF_FREE_1HOUR:
                itemName = "item_text_move3_1h";
                break;
            case CommonRewardType.CRT_BOMB_TRIGGER:
                itemName = "item_text_bomb";
                break;
            // Ruby and heart raise all four transforms to y 111 and show _rubyCount. Ruby hides
            // the description, and heart swaps in its own text.
            case CommonRewardType.CRT_RUBY:
                _rubyCount.gameObject.SetActive(true);
                _result_halo_parent.localPosition = new Vector3(0, 111f, 0);
                _result.localPosition = new Vector3(0, 111f, 0);
                _oven_particle01.localPosition = new Vector3(0, 111f, 0);
                _open_door_particle.localPosition = new Vector3(0, 111f, 0);
                _item_desc.gameObject.SetActive(false);
                itemName = "item_text_ruby";
                break;
            case CommonRewardType.CRT_HEART:
                _rubyCount.gameObject.SetActive(true);
                _result_halo_parent.localPosition = new Vector3(0, 111f, 0);
                _result.localPosition = new Vector3(0, 111f, 0);
                _oven_particle01.localPosition = new Vector3(0, 111f, 0);
                _open_door_particle.localPosition = new Vector3(0, 111f, 0);
                _item_desc.gameObject.SetActive(true);
                _item_desc.text = Localization.Get("lobby_luckybox_result_heart");
                itemName = "item_text_heart";
                break;
            default:
                itemName = "item_text_reward";
                break;
        }
            
        _resultItem.MakePixelPerfect();
        _resultItem_glow.MakePixelPerfect();

        // Every branch of the switch assigns a name, so a language suffix is always added, for
        // example "item_text_coin_en".
        if (itemName != string.Empty)
        {
            if (LPLocalization.LPLanguage == SystemLanguage.Japanese)
            {
                itemName += "_jp";
            }
            else
            {
                itemName += "_en";
            }
        }
            

        // The halo parent starts collapsed in x and y, and _showLater starts hidden, before the
        // default clip plays from the start.
        _halo_parent.transform.localScale = new Vector3(0f, 0f, 1f);
        _showLater.SetActive(false);
        GetComponent<Animation>().Play();

        Speaker.instance.Play(SoundTags.IG_FX_WIN_GIFT);       
    }

    /// <summary>
    /// テスト用。
    /// </summary>
    public void setTest()
    {
        transform.localPosition = Vector3.zero;
        _halo_parent.transform.localScale = new Vector3(0f, 0f, 1f);
        gameObject.SetActive(true);
        _showLater.SetActive(false);
        GetComponent<Animation>().Play();
        Invoke("ShowLaterObject", GetComponent<Animation>().clip.length);
    }

    /// <summary>
    /// Called only by name through Invoke, so the string in SetInfo and setTest must match this
    /// method name.
    /// </summary>
    private void ShowLaterObject()
    {
        Logger.Log("ShowLaterObject");
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6, false);
    }

    /// <summary>
    /// Requests the same tutorial step as ShowLaterObject, so the step is asked for both when the
    /// animation ends and when the popup is closed.
    /// </summary>
    public void OnCloseGachaPopup()
    {
        Logger.Log("OnCloseGachaPopup");
        OnClosePopupButtonClicked();
        gameObject.SetActive(false);

        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_6, false);
    }

    /// <summary>
    /// Close handler for the exchange and roulette paths. The award panel is hidden only when a
    /// TurntableActivityPopup has been created.
    /// </summary>
    public void OnTurnTableCloseClick()
    {
        OnClosePopupButtonClicked();
        gameObject.SetActive(false);
        if (PopupManager.instance.IsPopupCreated<TurntableActivityPopup>())
        {
            PopupManager.instance.GetPopup<TurntableActivityPopup>().IsShowAwardPanel(false);
        }

        //ルーレットだったらメールに行ってください
        if (null != _executeTurnTableItem && _executeTurnTableItem.type == 1)
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_Turn_Reward_goMail"), null);
            Logger.Log("");
        }

        //交換所だったらメールに行ってください
        if (null != _turnRewardExchangeItem)
        {
            LPCommonDialog.ShowOkay(Localization.Get("lb_Turn_Reward_goMail"), null);
            Logger.Log("");
        }

        LPRefreshController.instance.RefreshRubyAndCoinEff(addRuby, addCoin);
    }

    public void OnShareClick()
    {
        
        Logger.Log("【分享 微xin 分享界面】");
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        // Returns before any share setup when the device is offline; the check itself shows the
        // hint.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        SHAREWEIXINTYPE type = SHAREWEIXINTYPE.TURNTABLE;
        // The success callback comes from TurntableActivityPopup, so that popup must already exist
        // when share is clicked.
        ShareCommon.instance.InitData(type, new LTShareSDKIOS.onResult(PopupManager.instance.GetPopup<TurntableActivityPopup>().ShareSuccessREQ));
        ShareCommon.instance.OnShareFriendButtonOnClick();

    }
}
