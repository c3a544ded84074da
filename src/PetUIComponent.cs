/*
 * Pet screen views built on NGUI: a skin picker, a growth panel that spends pet experience items
 * to level up, a health popup with one row per pet, a HUD with feed countdown and rewards, and an
 * illustration list item. Each view reads the selected pet through PetUIController.instance and
 * sends its server requests through NetworkController.instance.HttpAsyncCall. The tab views redraw
 * when UpdateData is called on them. PetAppearanceView needs SetPetData to run before UpdateData
 * so its skin list is filled. PetHUDPanel keeps its own feed countdown, ticks it every frame and
 * corrects it after the app resumes from pause.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PetAppearanceView : PetUITabBaseView
{
    [SerializeField]
    private UIDraggablePanel2 _dragPanel;
    [SerializeField]
    private UIPanel _panel;
    private Vector3 _dragPanelPos;
    /// <summary>
    /// Skins shown by the scroll list, in the order set by SetPetData; InitScrollView sizes the
    /// list from its Count and the item callback indexes into it.
    /// </summary>
    private List<int> _dataList = new List<int>();
    private UserPetClientBean _petData;
    private List<PetSkinBean> _curSkinList = new List<PetSkinBean>();
    public List<short> _skin_idList = new List<short>();

    private void OnDestory()
    {
        _dragPanel = null;
        _panel = null;
        // Each list is cleared and set to null only when it holds items; an empty list stays
        // allocated.
        if (_dataList.Count > 0) {
            _dataList.Clear();
            _dataList = null;
        }
        _petData = null;
        if (_curSkinList.Count > 0) {
            _curSkinList.Clear();
            _curSkinList = null;
        }
        if (_skin_idList.Count > 0) {
            _skin_idList.Clear();
            _skin_idList = null;
        }
    }

    /// <summary>
    /// Orders skins by ascending sort_index and returns 0 on ties; List.Sort is not stable, so
    /// skins that share a sort_index may come out in any order.
    /// </summary>
    private int SortCurSkinList(PetSkinBean a, PetSkinBean b)
    {
        if (a.sort_index < b.sort_index) {
            return -1;
        }
        return a.sort_index > b.sort_index ? 1 : 0;
    }

    /// <summary>
    /// Rebuilds _curSkinList from the current pet: regular skin ids first, then special skins, then
    /// one sort puts both groups in sort_index order. Call it before InitScrollView, which reads
    /// both _petData and this list.
    /// </summary>
    public void SetPetData()
    {
        this._petData = PetUIController.instance.GetCurrentPetData();
        this._curSkinList.Clear();
        for (int i = 0; i < this._petData.skin_idList.Count; i++) {
            short skinId = this._petData.skin_idList[i];
            PetSkinBean item = PetUIController.instance.GetSkinData(skinId);
            this._curSkinList.Add(item);
        }
        for (int j = 0; j < this._petData.pet_special_skinList.Count; j++) {
            PetSpecialSkinData data = this._petData.pet_special_skinList[j];
            PetSkinBean skinBean = PetUIController.instance.GetSkinData(data.skin_id);
            // Only time-limited special skins get the expiry value from the pet's special skin
            // entry; other special skins keep whatever last_time the skin data already has.
            if (skinBean.is_skin_limit) {
                skinBean.last_time = data.last_time;
            }
            this._curSkinList.Add(skinBean);
        }
        _curSkinList.Sort(SortCurSkinList);
    }

    /// <summary>
    /// Stores the chosen skin on the pet data first, so that when UpdateItem redraws the items the
    /// callback passes the new pet_skin_id to each item.
    /// </summary>
    public void UpdateSelectSkin(short sknid)
    {
        this._petData.pet_skin_id = sknid;
        this._dragPanel.UpdateItem();
    }

    public override void UpdateData()
    {
        InitScrollView();
    }

    public void InitScrollView()
    {
        // Clears the old items, puts the list panel one depth above _panel, and resets its
        // position and clip offset before rebuilding, so a rebuilt list starts scrolled to the
        // top.
        this._dragPanel.RemoveAll();
        this._dragPanel.panel.depth = this._panel.depth + 1;
        this._dragPanel.transform.localPosition = this._dragPanelPos;
        this._dragPanel.panel.clipOffset = new Vector2(0f, 0f);
        this._dragPanel.Init(this._curSkinList.Count, delegate(LPUIListItem item, int index) {
            if (index >= 0 && this._curSkinList.Count > index) {
                PetSkinItem petSkinItem = (PetSkinItem) item;
                bool canWear = false;
                // A skin counts as wearable only when it is not time-limited and its open_level is
                // at most the pet's level; for example, open_level 5 is wearable at pet_level 5
                // but not at 4.
                if (!this._curSkinList[index].is_skin_limit && this._curSkinList[index].open_level <= this._petData.pet_level) {
                    canWear = true;
                }
                petSkinItem.SetInfo(index, this._curSkinList[index], canWear, this._petData.pet_skin_id, this._petData.pet_id);
            }
        }, null, true, 0f, 0f);
        this._dragPanel.ResetPosition();
    }
}

public class PetGrowthView : PetUITabBaseView
{
    [SerializeField]
    private UILabel _name;
    [SerializeField]
    private UILabel _exp;
    [SerializeField]
    private UILabel _des;
    [SerializeField]
    private UISprite _icon;
    [SerializeField]
    private UIPanel _panel;
    [SerializeField]
    private GameObject _upgradeBtn;
    private bool _isButtonClick;

    private void OnDestory()
    {
        this._name = null;
        this._exp = null;
        this._des = null;
        this._icon = null;
        this._panel = null;
    }

    public override void UpdateData()
    {
        this.UpdateView();
    }

    /// <summary>
    /// Shows the pet experience item, the held and needed counts, a text for the next level, and
    /// the upgrade button. If no pet is selected, the experience text stays empty.
    /// </summary>
    public void UpdateView()
    {
        this._name.text = ItemUtils.GetItemName(CommonRewardType.CRT_PET_EXP);
        this._icon.spriteName = ItemUtils.GetSpriteNameByRewardType(CommonRewardType.CRT_PET_EXP);
        this._exp.text = string.Empty;
        UserPetClientBean petClientBean = PetUIController.instance.GetCurrentPetData();
        if (petClientBean != null) {
            USER_ITEM item = LPCommon.instance.GetBagItem(CommonRewardType.CRT_PET_EXP);
            // With enough items the upgrade button's Animator runs. Otherwise the held count is
            // wrapped in NGUI color tags so it shows red; for example, 30 held against 50 needed
            // displays a red 30.
            if (item.nRemainCount >= petClientBean.pet_max_exp) {
                this._upgradeBtn.GetComponent<Animator>().enabled = true;
                this._exp.text = string.Format(Localization.Get("lb_pet_exp_item_count"), item.nRemainCount, petClientBean.pet_max_exp);
            } else {
                this._upgradeBtn.GetComponent<Animator>().enabled = false;
                this._exp.text = string.Format(Localization.Get("lb_pet_exp_item_count"), "[FF0000]" + item.nRemainCount + "[-]", petClientBean.pet_max_exp);
            }
            bool isMaxLevel = petClientBean.pet_level >= PetUIController.instance.PetData.pet_max_level;
            if (isMaxLevel) {
                this._des.text = Localization.Get("lb_error_pet_maxLevel");
            } else {
                this._des.text = string.Format(Localization.Get("lobby_growthy_level_tip"), petClientBean.pet_level + 1);
            }
            // At max level the count label is hidden. The upgrade button also needs the pet to
            // have health left, so a pet at 0 hp gets no button.
            this._exp.gameObject.SetActive(!isMaxLevel);
            this._upgradeBtn.SetActive((petClientBean.pet_hp > 0) && !isMaxLevel);
            // The tutorial step starts only when the button is visible and the pet can afford the
            // upgrade.
            if (this._upgradeBtn.activeSelf && (item.nRemainCount >= petClientBean.pet_max_exp)) {
                TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_13, true);
            }
        }
    }

    private void ResetButtonClick()
    {
        this._isButtonClick = false;
    }

    /// <summary>
    /// The tutorial step advances and the sound plays before the offline check, so both happen even
    /// when no request is sent.
    /// </summary>
    public void OnUpLevelClick()
    {
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_13, true);
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) {
            return;
        }
        // Ignores further clicks for 0.5 s. ResetButtonClick is called through Invoke by its name,
        // so renaming that method stops the reset.
        if (!this._isButtonClick) {
            this._isButtonClick = true;
            base.Invoke("ResetButtonClick", 0.5f);
            UserPetClientBean petClientBean = PetUIController.instance.GetCurrentPetData();
            if (petClientBean != null) {
                int needExp = petClientBean.pet_max_exp;
                USER_ITEM item = LPCommon.instance.GetBagItem(CommonRewardType.CRT_PET_EXP);
                // Checks the item count on the client before the request; the level-up itself is
                // left to the server response.
                if (item.nRemainCount < needExp) {
                    LPCommonDialog.ShowOkay(Localization.Get("lb_pet_no_enough_expitem"), null, null);
                    return;
                }
                REQ_PetLevelUp request = new REQ_PetLevelUp();
                request.nUserNo = LPCommon.instance.user._number;
                request.pet_id = petClientBean.pet_id;
                NetworkController.instance.HttpAsyncCall(request, true, false, -1L);
            }
        }
    }
}

public class PetHPPopup : LPCommonPopup
{
    public UILabel petHPDesc;
    public UIDraggablePanel2 draggablePanel;

    public void InitPopup()
    {
        RES_PetInfo petData = PetUIController.instance.PetData;
        // Fills the description with the pet's max hp, its daily hp loss and the hp added by
        // feeding, in that order of format arguments.
        this.petHPDesc.text = string.Format(Localization.Get("lb_pet_hp_desc"), petData.pet_max_hp, petData.pet_day_dis_hp, petData.pet_feed_add_hp);
        List<UserPetClientBean> petList = petData.userPetClientList;
        // Builds one row for each pet in the pet list; the callback captures petList and indexes
        // it by row.
        this.draggablePanel.Init(petList.Count, delegate(LPUIListItem item, int index) {
            ((PetHPPopupListItem) item).SetData(petList[index]);
        }, null, true, 0f, 0f);
    }
}

public class PetHPPopupListItem : LPUIListItem
{
    public UISprite headIcon;
    public UILabel petName;
    public UILabel petHP;

    public void SetData(UserPetClientBean data)
    {
        // The head sprite name is the prefix plus the pet id, so every pet id needs a sprite with
        // that name in the atlas.
        this.headIcon.spriteName = "pet_head_" + data.pet_id;
        this.petName.text = data.pet_name;
        this.petHP.text = data.pet_hp.ToString();
    }
}

public class PetHUDPanel : PetUITabBaseView
{
    public UIButton petTaskBtn;
    public UIButton petEatBtn;
    [SerializeField]
    private UILabel _petLevel;
    [SerializeField]
    private UILabel _petName;
    [SerializeField]
    private UILabel _petLife;
    [SerializeField]
    private GameObject _rewardContainer;
    [SerializeField]
    private UISprite _rewardIcon;
    [SerializeField]
    private UISlider _slider;
    [SerializeField]
    private UILabel _time;
    [SerializeField]
    private GameObject _progressContainer;
    [SerializeField]
    private UILabel petEatTimeLeft;
    public UserPetClientBean _currenPetData;
    /// <summary>
    /// Seconds left on the current feed wait. InitSlider counts it down each frame, and
    /// OnApplicationPause subtracts the time spent paused.
    /// </summary>
    private float time;
    private DateTime timeOnPause;

    private void OnDestory()
    {
        this._petLevel = null;
        this._petName = null;
        this._petLife = null;
        this._rewardContainer = null;
        this._rewardIcon = null;
        this._slider = null;
        this._time = null;
        this._currenPetData = null;
        this._progressContainer = null;
    }

    /// <summary>
    /// Loads the pet, restarts the countdown from the server's wait time and allows InitUI to ask
    /// for a reward refresh.
    /// </summary>
    public override void UpdateData()
    {
        this._currenPetData = PetUIController.instance.GetCurrentPetData();
        if (this._currenPetData != null) {
            this.time = this._currenPetData.last_feed_wait_time;
        }
        this.InitUI(true);
    }

    /// <summary>
    /// Like UpdateData but never asks for a refresh, which avoids sending another request right
    /// after a reward is collected.
    /// </summary>
    public void UpdateDataAfterGotReward()
    {
        this._currenPetData = PetUIController.instance.GetCurrentPetData();
        if (this._currenPetData != null) {
            this.time = this._currenPetData.last_feed_wait_time;
        }
        this.InitUI(false);
    }

    /// <summary>
    /// Leaves the countdown running as it is; only the labels and buttons are redrawn.
    /// </summary>
    public void UpdateDataAfterTaskFinished()
    {
        this._currenPetData = PetUIController.instance.GetCurrentPetData();
        this.InitUI(false);
    }

    /// <summary>
    /// Asks the server to refresh the reward only when no reward is pending and at least one feed
    /// has no reward yet. While the countdown runs, the current feed is not counted. For example, 3
    /// feeds and 1 reward received gives 3-1-1 = 1 with the timer running, so a request is sent; 2
    /// feeds and 1 received gives 0, so no request is sent.
    /// </summary>
    private void NeedRefreshReward()
    {
        this._currenPetData = PetUIController.instance.GetCurrentPetData();
        if ((this._currenPetData != null) && !this._currenPetData.isHaveReward) {
            bool flag = false;
            if (this.time <= 0f) {
                int lastTime = this._currenPetData.feed_times - this._currenPetData.receive_reward_times;
                if (lastTime > 0) {
                    flag = true;
                }
            } else {
                int lastTime = (this._currenPetData.feed_times - this._currenPetData.receive_reward_times) - 1;
                if (lastTime > 0) {
                    flag = true;
                }
            }
            if (flag) {
                REQ_RefreshPetReward request = new REQ_RefreshPetReward();
                request.nUserNo = LPCommon.instance.user._number;
                request.pet_id = this._currenPetData.pet_id;
                NetworkController.instance.HttpAsyncCall(request, true, false, -1L);
            }
        }
    }

    private void InitUI(bool needRefreshRewawrd)
    {
        if (this._currenPetData != null) {
            this._petLevel.text = string.Format("Lv.{0}", this._currenPetData.pet_level);
            this._petName.text = this._currenPetData.pet_name;
            this._petLife.text = this._currenPetData.pet_hp.ToString();
            // A pet with 0 hp is put into the Die state, and its task and feed buttons are
            // disabled.
            if (this._currenPetData.pet_hp == 0) {
                PetUIController.instance.petActor.petState = PetState.Die;
                this.petTaskBtn.isEnabled = false;
                this.petEatBtn.isEnabled = false;
            } else {
                this.petTaskBtn.isEnabled = true;
                this.petEatBtn.isEnabled = true;
            }
            if (this._currenPetData.isHaveReward) {
                this._rewardContainer.SetActive(true);
                this._rewardIcon.spriteName = ItemUtils.GetSpriteNameByRewardType(this._currenPetData.reward.rewardType);
            } else {
                this._rewardContainer.SetActive(false);
                // Only the UpdateData path passes true here, so a refresh can be asked for only
                // when the tab is opened or updated.
                if (needRefreshRewawrd) {
                    this.NeedRefreshReward();
                }
            }
            // Shows the feeds left as task_times minus feed_times; for example, 5 minus 2 shows
            // "3".
            this.petEatTimeLeft.text = (PetUIController.instance.PetData.userPetInfoClientBean.task_times - this._currenPetData.feed_times).ToString();
        }
    }

    /// <summary>
    /// Runs every frame from Update. The slider shows the elapsed part of the wait: with a max of
    /// 600 s and 150 s left it reads (600-150)/600 = 0.75.
    /// </summary>
    private void InitSlider()
    {
        if (this.time <= 0f) {
            this._progressContainer.SetActive(false);
            this._slider.value = 1f;
            this._time.text = this.SecondToHour(0f);
        } else {
            this._progressContainer.SetActive(true);
            this.time -= Time.deltaTime;
            this._slider.value = (this._currenPetData.last_feed_max_wait_time - this.time) / this._currenPetData.last_feed_max_wait_time;
            this._time.text = this.SecondToHour(this.time);
            // A refresh request is sent on the frame the countdown crosses zero. From the next
            // frame on, the time <= 0 branch hides the progress bar and no further requests are
            // sent.
            if (this.time <= 0f) {
                REQ_RefreshPetReward request = new REQ_RefreshPetReward();
                request.nUserNo = LPCommon.instance.user._number;
                request.pet_id = this._currenPetData.pet_id;
                NetworkController.instance.HttpAsyncCall(request, true, false, -1L);
            }
        }
    }

    private void Update()
    {
        this.InitSlider();
    }

    public void OnLifeClick()
    {
        PopupManager.instance.GetPopup<PetHPPopup>().ShowPopup(null, 0f, false);
        PopupManager.instance.GetPopup<PetHPPopup>().InitPopup();
    }

    public void OnTaskClick()
    {
        PopupManager.instance.GetPopup<PetTaskPopup>().ShowPopup(null, 0f, false);
        PopupManager.instance.GetPopup<PetTaskPopup>().InitTaskInfo();
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_14, true);
    }

    public void OnEatClick()
    {
        // The feed tutorial step advances only when the device is online and the request has been
        // sent.
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) {
            return;
        }
        REQ_FeedPet request = new REQ_FeedPet();
        request.nUserNo = LPCommon.instance.user._number;
        request.pet_id = this._currenPetData.pet_id;
        NetworkController.instance.HttpAsyncCall(request, true, false, -1L);
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_15, true);
    }

    public void OnRewardButtonClick()
    {
        // Does nothing unless the pet has a reward pending, so a click with nothing to collect
        // sends no request.
        if (this._currenPetData.isHaveReward) {
            if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) {
                return;
            }
            REQ_ReceivePetReward request = new REQ_ReceivePetReward();
            request.nUserNo = LPCommon.instance.user._number;
            request.pet_id = this._currenPetData.pet_id;
            NetworkController.instance.HttpAsyncCall(request, true, false, -1L);
        }
    }

    /// <summary>
    /// Formats seconds as HH:MM:SS. The variable days holds whole minutes. Convert.ToInt32 rounds
    /// to the nearest integer, so 59.6 becomes 60 and shows "00:01:00". For example, 3725 gives 62
    /// minutes and 5 seconds, then 1 hour and 2 minutes, so it shows "01:02:05".
    /// </summary>
    public string SecondToHour(float time)
    {
        StringBuilder stringbuilder = new StringBuilder();
        int hours = 0;
        int days = 0;
        int seconds = 0;
        seconds = Convert.ToInt32(time);
        if (seconds >= 60) {
            days = seconds / 60;
            seconds = seconds % 60;
        }
        if (days >= 60) {
            hours = days / 60;
            days = days % 60;
        }
        // Each part is zero-padded to two digits; hours above 99 print in full. A negative or zero
        // value ends in the "00" branches, so negative input shows "00:00:00".
        if ((hours > 0) && (hours < 10)) {
            stringbuilder.Append("0" + hours);
        } else if (hours >= 10) {
            stringbuilder.Append(hours);
        } else {
            stringbuilder.Append("00");
        }
        stringbuilder.Append(":");
        if ((days > 0) && (days < 10)) {
            stringbuilder.Append("0" + days);
        } else if (days >= 10) {
            stringbuilder.Append(days);
        } else {
            stringbuilder.Append("00");
        }
        stringbuilder.Append(":");
        if ((seconds > 0) && (seconds < 10)) {
            stringbuilder.Append("0" + seconds);
        } else if (seconds >= 10) {
            stringbuilder.Append(seconds);
        } else {
            stringbuilder.Append("00");
        }
        return stringbuilder.ToString();
    }

    /// <summary>
    /// Only reacts while the panel is active in the hierarchy. Pausing records the UTC time, and
    /// resuming subtracts the paused seconds from the countdown.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (base.gameObject.activeInHierarchy) {
            if (pauseStatus) {
                this.timeOnPause = DateTime.UtcNow;
            } else {
                TimeSpan timeInterval = DateTime.UtcNow - this.timeOnPause;
                if (this.time > 0f) {
                    // The result is kept at float.Epsilon, not zero or below, so the countdown
                    // stays in the running branch. The next InitSlider frame then crosses zero and
                    // sends the refresh request. For example, 300 s left after a 400 s pause
                    // becomes Epsilon.
                    this.time = Mathf.Max(this.time - Convert.ToInt32(timeInterval.TotalSeconds), float.Epsilon);
                }
                Debug.Log(timeInterval.TotalSeconds);
            }
        }
    }
}

public class PetIllUstrationItem : LPUIListItem
{
    [SerializeField]
    private UILabel _needLevelLable;
    [SerializeField]
    private UISprite _bg;
    [SerializeField]
    private UISprite _wishIcon;
    [SerializeField]
    private UISprite _maskIcon;
    [SerializeField]
    private UISprite _shadowIcon;
    private PetSkinBean _petSkinData;
    private bool _isHave;
    private GameObject _petModel;

    private void OnDestory()
    {
        this._needLevelLable = null;
        this._bg = null;
        this._wishIcon = null;
        this._maskIcon = null;
        this._shadowIcon = null;
        this._petSkinData = null;
        this._petModel = null;
    }

    /// <summary>
    /// Copies five fields into a new PetSkinBean, so the item keeps its own copy of the skin data,
    /// and then rebuilds the view.
    /// </summary>
    public void SetInfo(int id, PetSkinBean data, bool isHave)
    {
        this._petSkinData = new PetSkinBean();
        this._petSkinData.skin_id = data.skin_id;
        this._petSkinData.skin_name = data.skin_name;
        this._petSkinData.skin_prefab = data.skin_prefab;
        this._petSkinData.skin_status = data.skin_status;
        this._petSkinData.sort_index = data.sort_index;
        this._isHave = isHave;
        this.UpdateView();
    }

    public void OnClickItem()
    {
        if ((this._petModel != null) && (this._petModel.transform.GetChild(0) != null)) {
            Animator anim = this._petModel.transform.GetChild(0).GetComponent<Animator>();
            // Only owned pets react: the "in" animation plays, then "stand" after 1.5 s.
            // Cancelling the pending call first means repeated clicks restart the 1.5 s wait.
            if (this._isHave) {
                anim.Play("in");
                this.CancelInvoke("PlayStand");
                this.Invoke("PlayStand", 1.5f);
            }
        }
    }

    private void PlayStand()
    {
        if ((this._petModel != null) && (this._petModel.transform.GetChild(0) != null)) {
            Animator anim = this._petModel.transform.GetChild(0).GetComponent<Animator>();
            anim.Play("stand");
        }
    }

    private void UpdateView()
    {
        this.AddPetModel(this._petSkinData.skin_prefab, this._isHave);
        if (this._isHave) {
            this._needLevelLable.text = this._petSkinData.skin_name;
            this._wishIcon.gameObject.SetActive(false);
            this._shadowIcon.gameObject.SetActive(true);
            this._maskIcon.gameObject.SetActive(false);
        } else {
            this._shadowIcon.gameObject.SetActive(false);
            this._wishIcon.gameObject.SetActive(false);
            this._needLevelLable.text = this._petSkinData.skin_name;
            this._needLevelLable.color = new Color(0.3764706f, 0.2352941f, 0.1921569f);
        }
    }

    /// <summary>
    /// Each call adds a new model instance as a child of _bg, and _petModel refers to the newest
    /// one. If the model cannot be loaded, nothing is added and _petModel keeps its previous value.
    /// </summary>
    private void AddPetModel(string name, bool isHave)
    {
        GameObject resGameObject = LPCommon.GetPetModel(name);
        if (resGameObject != null) {
            GameObject _obj = NGUITools.AddChild(this._bg.gameObject, resGameObject);
            this._petModel = _obj;
            // Owned models are shown at 0.25 scale; unowned ones are smaller at 0.2, shifted
            // slightly, and held in the "die" animation.
            if (isHave) {
                _obj.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
                _obj.transform.localPosition = new Vector3(0f, -49f, 0f);
            } else {
                _obj.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                _obj.transform.localPosition = new Vector3(2f, -43f, 0f);
                if ((this._petModel != null) && (this._petModel.transform.GetChild(0) != null)) {
                    Animator anim = this._petModel.transform.GetChild(0).GetComponent<Animator>();
                    anim.Play("die");
                }
            }
            PetMainActor.SetObjDepth(_obj, 30, isHave);
        }
    }
}
