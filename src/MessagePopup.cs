using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using RENVIVIA;


[Hotfix]
public class MessagePopup : LPCommonPopup
{
    [Header("[通用Go]")]
    public GameObject _GetAllGiftBtn;         // 全部领取按钮

    public UILabel _Labelsprite;  //全部领取按钮文字

    public GameObject _messageBox;            // 邮件列表盒子

    public GameObject _noMessage;             // [没有新信件了]
    public GameObject _checkFriend;           // 选中[好友]
    public GameObject _uncheckFriend;         // 未选中[好友]
    public GameObject _checkMessage;          // 选中[通知]
    public GameObject _uncheckMessage;        // 未选中[通知]
    public GameObject _checkGift;             // 选中[礼物]
    public GameObject _uncheckGift;           // 未选中[礼物]

    [SerializeField]
    private UILabel _contentTitle;            // 邮件标题

    [Header("全部领取提示")]
    public GameObject _countAnchor;
    public UILabel _friendCount;
    public UILabel _messageCount;      // 未读邮件数
    public UILabel _giftCount;
    public UILabel _friendSendHeartLimit;     // 好友发送心有限制

    public int _curHeart;           // 我当前拥有的心
    public int _maxNum;             // 我当前拥有的最大心

    [SerializeField]
    private UIPanel _contentBlock;

    [Header("好友列表")]
    public UIDraggablePanel2 _dragPanel;

    public List<MAILINFO_V220> _listFriendInfo;       // 邮件列表
    public List<MAILINFO_V220> _listGiftInfo;         // 邮件列表
    public List<MAILINFO_V220> _listMaillInfo;        // 邮件列表

    public List<string> _lstInvalidMid = new List<string>();

    [Header("input blocker")]
    public GameObject _inputBlocker;

    private Vector3 _dragPanelPos = Vector3.zero;

    [HideInInspector]
    public int _isNormal;

    private int msgCount;

    private bool _isAutoRequestMailList;

    private int friendCount;    //好友请求数量
    private int lastFriendCount; //记录上一次好友请求数量
    private int messageCount;
    private int lastMessageCount;
    private int giftCount;  //奖品数量
    private int lastGiftCount;
    // Use this for initialization
    void Start()
    {
        _dragPanelPos = _dragPanel.gameObject.transform.localPosition;

        _GetAllGiftBtn.SetActive(false);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        _GetAllGiftBtn = null;
        _noMessage = null;
        _messageBox = null;
        _dragPanel = null;
        _checkFriend = null;
        _uncheckFriend = null;
        _checkMessage = null;
        _uncheckMessage = null;
        _friendCount = null;
        _messageCount = null;
        _countAnchor = null;
        _contentTitle = null;
        _curHeart = 0;
        _maxNum = 0;
        _contentBlock = null;

        if (_listFriendInfo != null)
        {
            _listFriendInfo.Clear();
            _listFriendInfo = null;
        }

        if (_listMaillInfo != null)
        {
            _listMaillInfo.Clear();
            _listMaillInfo = null;
        }

        if (_listGiftInfo != null)
        {
            _listGiftInfo.Clear();
            _listGiftInfo = null;
        }

        if (_lstInvalidMid != null)
        {
            _lstInvalidMid.Clear();
            _lstInvalidMid = null;
        }
    }


    /// <summary>
    /// SCENE_MESSAGE 隐藏全部
    /// </summary>
    public void HideAll()
    {
        DestroyItem();

        _messageBox.SetActive(false);
        _noMessage.SetActive(false);

        _checkFriend.SetActive(false);
        _uncheckFriend.SetActive(true);

        _checkGift.SetActive(false);
        _uncheckGift.SetActive(true);

        _checkMessage.SetActive(false);
        _uncheckMessage.SetActive(true);
    }

    /// <summary>
    /// SCENE_MESSAGE  初始化
    /// </summary>
    public override void ShowPopup(Action completed = null, float completedDelay = 0f, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);

        _countAnchor.SetActive(false);
        _GetAllGiftBtn.SetActive(false);
        _inputBlocker.SetActive(false);
        _contentBlock.depth = panel.depth + 2;
    }

    public void InitPopup(bool autoRequest = false)
    {
        _isAutoRequestMailList = autoRequest;
        _inputBlocker.SetActive(false);
        _countAnchor.SetActive(false);

        REQ_V220_MessageList msg = new REQ_V220_MessageList();
        NetworkController.instance.HttpAsyncCall(msg, true, false, -1L, "rest/");

        _GetAllGiftBtn.SetActive(false);
    }

    /// <summary>
    /// 日常刷新
    /// </summary>
    public override void OnDailyRefresh()
    {
        if (this.gameObject.activeInHierarchy)
        {
            InitPopup(true);
        }
    }

    public void UpdateCount()
    {

        if (!_countAnchor.activeSelf)
        {
            _countAnchor.SetActive(true);
        }

        int unreadMessageCount = 0;

        foreach (MAILINFO_V220 v in _listMaillInfo)
        {
            if (v.isRead == false)
            {
                unreadMessageCount++;
            }
        }

        msgCount = unreadMessageCount;

        if (friendCount <= 0)
        {
            _friendCount.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            if (friendCount > 99)
            {
                _friendCount.text = "99+";
                _friendCount.fontSize = 16;
            }
            else
            {
                _friendCount.text = friendCount.ToString();
                _friendCount.fontSize = 20;
            }
            _friendCount.transform.parent.gameObject.SetActive(true);
        }

        if (unreadMessageCount <= 0)
        {
            _messageCount.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _messageCount.transform.parent.gameObject.SetActive(true);
            if (unreadMessageCount > 99)
            {
                _messageCount.text = "99+";
                _messageCount.fontSize = 16;
            }
            else
            {
                _messageCount.text = unreadMessageCount.ToString();
                _messageCount.fontSize = 20;
            }
        }

        if (giftCount <= 0)
        {
            _giftCount.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _giftCount.transform.parent.gameObject.SetActive(true);
            if (giftCount > 99)
            {
                _giftCount.text = "99+";
                _giftCount.fontSize = 16;
            }
            else
            {
                _giftCount.text = giftCount.ToString();
                _giftCount.fontSize = 20;
            }
        }
    }

    public void ChangeGiftCount()
    {
        giftCount = 0;
        for (int i = 0; i < _listGiftInfo.Count; i++)
        {
            if (!_listGiftInfo[i].isRead)
            {
                giftCount++;
            }
        }
    }
    /// <summary>
    /// SCENE_MESSAGE  请求邮件列表
    /// </summary>
    public void OnMailList(RES_V220_MessageList msg)
    {
        _listMaillInfo = msg.normalMessageList;
        _listFriendInfo = msg.friendMessageList;
        _listGiftInfo = msg.giftMessageList;

        lastFriendCount = friendCount;
        friendCount = _listFriendInfo.Count;
        lastMessageCount = messageCount;
        messageCount = _listMaillInfo.Count;

        lastGiftCount = giftCount;
        ChangeGiftCount();
        UpdateCount();

        _curHeart = msg.getHeartNum;
        _maxNum = msg.getHeartMaxNum;
        SetFriendSendHeartLimit(_curHeart);

        if (TutorialManager.instance.checkstep(TutorialManager.TutorialStep.Outside_7))
        {
            _isNormal = 2;
            SetGiftInfo();
            SetOneButtonLabelText(OnButtonType.Collect);
            _GetAllGiftBtn.SetActive(true);

            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_7, true);
        }
        else
        {
            if(_isNormal == 0)
            {
                SetFriendInfo();
            }
            else if(_isNormal == 1)
            {
                SetMailInfo();
            }
            else
            {
                SetGiftInfo();
            }
            
        }

        _isAutoRequestMailList = false;
    }

    /// <summary>
    /// 设置好友送心次数
    /// </summary>
    /// <param name="cur"></param>
    public void SetFriendSendHeartLimit(int cur)
    {
        if (cur >= _maxNum)
        {
            _friendSendHeartLimit.text = string.Format(Localization.Get("lb_mail_heart_limit_full"), cur, _maxNum);
        }
        else
        {
            _friendSendHeartLimit.text = string.Format(Localization.Get("lb_mail_heart_limit"), cur, _maxNum);
        }
    }

    /// <summary>
    /// SCENE_MESSAGE 点击【信件】列表
    /// </summary>
    public void SetMailInfo()
    {
        _GetAllGiftBtn.SetActive(false);
        HideAll();
        _contentTitle.text = Localization.Get("lb_mail_title_3");
        _checkMessage.SetActive(true);

        if (lastMessageCount >= messageCount && _isAutoRequestMailList)
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_mail_no_nore"));
        }

        //  没有信件的情况
        if (_listMaillInfo == null || _listMaillInfo.Count == 0)
        {
            _noMessage.SetActive(true);
            return;
        }

        Logger.Log("_listMailInfo.Count = " + _listMaillInfo.Count);


        for (var i = _listMaillInfo.Count - 1; i >= 0; i--)
        {
            if (_listMaillInfo[i].nMailType == (int) MailType.MAIL_TYPE_WANT_TO_INVITE)
            {
                Logger.LogError(" what is invite??? ");
                _listMaillInfo[i].nMailType = (int) MailType.MAIL_TYPE_INVITATION_OK;
            }

            if (!string.IsNullOrEmpty(_listMaillInfo[i].strFriendMid))
            {
                if (!LPCommon.instance._dicFriendsInfo.ContainsKey(_listMaillInfo[i].strFriendMid))
                {
                    _lstInvalidMid.Add(_listMaillInfo[i].strFriendMid);
                    Logger.Log("invalid key : _listMailInfo[i].strFriendMid = " + _listMaillInfo[i].strFriendMid);
                }
            }
        }

        _messageBox.SetActive(true);

        //SORT MESSAGE LIST
        List<MAILINFO_V220> lstNoReaded = new List<MAILINFO_V220>();
        List<MAILINFO_V220> lstReaded = new List<MAILINFO_V220>();
        foreach (MAILINFO_V220 info in _listMaillInfo)
        {
            if (info.isRead)
            {
                lstReaded.Add(info);
            }
            else
            {
                lstNoReaded.Add(info);
            }
        }
        _listMaillInfo.Clear();
        _listMaillInfo.AddRange(lstNoReaded);
        _listMaillInfo.AddRange(lstReaded);

        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = _dragPanelPos;
        _dragPanel.panel.clipOffset = new Vector2(0, 0);

        _dragPanel.Init(_listMaillInfo.Count, delegate (LPUIListItem item, int index)
        {
            if (index >= 0 && _listMaillInfo.Count > index)
            {
                MessageListItem listItem = item as MessageListItem;
                listItem.SetInfo(_listMaillInfo[index], false, false, true, this);

                if(_listMaillInfo.Count > 1)
                {
                    SetOneButtonLabelText(OnButtonType.Collect);
                    _GetAllGiftBtn.SetActive(true);
                }
                else
                {
                    _GetAllGiftBtn.SetActive(false);
                }
                
            }
        });

        if (_listMaillInfo.Count > 1)
        {
            SetOneButtonLabelText(OnButtonType.Collect);
            _GetAllGiftBtn.SetActive(true);
        }
        else
        {
            _GetAllGiftBtn.SetActive(false);
        }

        _dragPanel.ResetPosition();
    }

    /// <summary>
    /// SCENE_MESSAGE 点击【朋友】列表
    /// </summary>
    public void SetFriendInfo()
    {
        HideAll();
        _GetAllGiftBtn.SetActive(false);
        _checkFriend.SetActive(true);
        _contentTitle.text = Localization.Get("lb_mail_title_1");

        if (lastFriendCount >= friendCount && _isAutoRequestMailList)
        {
              LPCommonShowItems.instance.SetInfo(Localization.Get("lb_mail_no_nore"));
        }

        // 没有信件的情况
        if (_listFriendInfo == null || _listFriendInfo.Count == 0)
        {
            _noMessage.SetActive(true);
            return;
        }

        Logger.Log("_listFriendInfo.Count = " + _listFriendInfo.Count);

        for (var i = _listFriendInfo.Count - 1; i >= 0; i--)
        {
            if (_listFriendInfo[i].nMailType == (int) MailType.MAIL_TYPE_WANT_TO_INVITE)
            {
                Logger.LogError(" what is invite??? ");
                _listFriendInfo[i].nMailType = (int) MailType.MAIL_TYPE_INVITATION_OK;
            }

            if (!string.IsNullOrEmpty(_listFriendInfo[i].strFriendMid))
            {
                if (!LPCommon.instance._dicFriendsInfo.ContainsKey(_listFriendInfo[i].strFriendMid))
                {
                    _lstInvalidMid.Add(_listFriendInfo[i].strFriendMid);
                    Logger.Log("invalid key : _listFriendInfo[i].strFriendMid = " + _listFriendInfo[i].strFriendMid);
                }
            }
        }

        _messageBox.SetActive(true);

        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = _dragPanelPos;
        _dragPanel.panel.clipOffset = new Vector2(0, 0);

        _dragPanel.Init(_listFriendInfo.Count, delegate (LPUIListItem item, int index)
        {
            if (index >= 0 && _listFriendInfo.Count > index)
            {
                MessageListItem listItem = item as MessageListItem;
                listItem.SetInfo(_listFriendInfo[index], true, true, true, this);
                int type = (int)_listFriendInfo[index].nRewardType;
                if (type != (int) GateEventType.RingLevelModeSuccess &&
                   type != (int) GateEventType.RingLevelModeFail && type != (int)GateEventType.FiteStart
                   && type != (int)GateEventType.FiteWin)
                {
                    if (_listFriendInfo.Count > 1)
                    {
                        SetOneButtonLabelText(OnButtonType.Agree);
                        _GetAllGiftBtn.SetActive(true);
                    }
                    else
                    {
                        _GetAllGiftBtn.SetActive(false);
                    }
                }
            }
        });

        _dragPanel.ResetPosition();

        if (_listFriendInfo.Count > 1)
        {
            SetOneButtonLabelText(OnButtonType.Agree);
            _GetAllGiftBtn.SetActive(true);
        }
        else
        {
            _GetAllGiftBtn.SetActive(false);
        }
    }

    /// <summary>
    /// SCENE_MESSAGE 点击【礼物】列表
    /// </summary>
    public void SetGiftInfo()
    {
        HideAll();
        _contentTitle.text = Localization.Get("lb_mail_title_2");
        _checkGift.SetActive(true);
        _GetAllGiftBtn.SetActive(false);

        if (lastGiftCount >= giftCount && _isAutoRequestMailList)
        {
            LPCommonShowItems.instance.SetInfo(Localization.Get("lb_mail_no_nore"));
        }

        //  没有信件的情况
        if (_listGiftInfo == null || _listGiftInfo.Count <= 0)
        {
            _noMessage.SetActive(true);
            return;
        }

        Logger.Log("_listGiftInfo.Count = " + _listGiftInfo.Count);

        for (var i = _listGiftInfo.Count - 1; i >= 0; i--)
        {
            if (_listGiftInfo[i].nMailType == (int) MailType.MAIL_TYPE_WANT_TO_INVITE)
            {
                Logger.LogError(" what is invite??? ");
                _listGiftInfo[i].nMailType = (int) MailType.MAIL_TYPE_INVITATION_OK;
            }

            if (!string.IsNullOrEmpty(_listGiftInfo[i].strFriendMid))
            {
                if (!LPCommon.instance._dicFriendsInfo.ContainsKey(_listGiftInfo[i].strFriendMid))
                {
                    _lstInvalidMid.Add(_listGiftInfo[i].strFriendMid);
                    Logger.Log("invalid key : _listGiftInfo[i].strFriendMid = " + _listGiftInfo[i].strFriendMid);
                }
            }
        }

        _messageBox.SetActive(true);

        _dragPanel.panel.depth = panel.depth + 1;
        _dragPanel.transform.localPosition = _dragPanelPos;
        _dragPanel.panel.clipOffset = new Vector2(0, 0);
        _dragPanel.Init(_listGiftInfo.Count, delegate (LPUIListItem item, int index)
        {
            if (index >= 0 && _listGiftInfo.Count > index)
            {
                MessageListItem listItem = item as MessageListItem;
                if ((int) _listGiftInfo[index].nRewardType == (int) GateEventType.PuzzleModeSuccess)
                {
                    listItem.SetInfo(_listGiftInfo[index], false, false, true, this);
                }
                else
                {
                    listItem.SetInfo(_listGiftInfo[index], true, false, true, this);
                }

                // 设置下方按钮
                int type = (int)_listGiftInfo[index].nRewardType;
                if (type != (int) GateEventType.RingLevelModeSuccess &&
                   type != (int) GateEventType.RingLevelModeFail && type != (int)GateEventType.FiteStart
                   && type != (int)GateEventType.FiteWin)
                {
                    if (_listGiftInfo.Count > 1)
                    {
                        SetOneButtonLabelText(OnButtonType.Collect);
                        _GetAllGiftBtn.SetActive(true);
                    }
                    else
                    {
                        _GetAllGiftBtn.SetActive(false);
                    }
                }

            }

            if (_listGiftInfo.Count > 1)
            {
                SetOneButtonLabelText(OnButtonType.Collect);
                _GetAllGiftBtn.SetActive(true);
            }
            else
            {
                _GetAllGiftBtn.SetActive(false);
            }
        });

        _dragPanel.ResetPosition();
    }

    // 收信后恢复按钮
    public void SetEnableButton(long mailID)
    {
        if (_isNormal == 0)
        {
            // -------------------
            //  装配新的数据源
            // -------------------
            int listCnt = -1;
            for (int i = 0; i < _listFriendInfo.Count; i++)
            {

                if (_listFriendInfo[i].nMailID == mailID)
                {
                    listCnt = i;
                    break;
                }
            }

            if (_listFriendInfo.Count > 1)
            {
                SetOneButtonLabelText(OnButtonType.Agree);
                _GetAllGiftBtn.SetActive(true);
            }
            else
            {
                _GetAllGiftBtn.SetActive(false);
            }

            if (_listFriendInfo.Count - 1 < listCnt)
            {
                return;
            }

            LPUIListItem tmpNoMailItem = _dragPanel.GetItem(listCnt);
            if (tmpNoMailItem != null)
            {
                MessageListItem thisMessageItem = tmpNoMailItem as MessageListItem;
                thisMessageItem.EnableButton();
            }
        }
        else if (_isNormal == 1)
        {
            // -------------------
            //  装配新的数据源
            // -------------------
            int listCnt = -1;
            for (int i = 0; i < _listMaillInfo.Count; i++)
            {

                if (_listMaillInfo[i].nMailID == mailID)
                {
                    listCnt = i;
                    break;
                }
            }

            if (_listMaillInfo.Count > 1)
            {
                SetOneButtonLabelText(OnButtonType.Collect);
                _GetAllGiftBtn.SetActive(true);
            }
            else
            {
                _GetAllGiftBtn.SetActive(false);
            }


            if (_listMaillInfo.Count - 1 < listCnt)
            {
                return;
            }

            LPUIListItem tmpNoMailItem = _dragPanel.GetItem(listCnt);
            if (tmpNoMailItem != null)
            {
                MessageListItem thisMessageItem = tmpNoMailItem as MessageListItem;
                thisMessageItem.EnableButton();
            }
        }
        else
        {
            // -------------------
            //  装配新的数据源
            // -------------------
            int listCnt = -1;
            for (int i = 0; i < _listGiftInfo.Count; i++)
            {

                if (_listGiftInfo[i].nMailID == mailID)
                {
                    listCnt = i;
                    break;
                }
            }

            if (_listGiftInfo.Count > 1)
            {
                SetOneButtonLabelText(OnButtonType.Collect);
                _GetAllGiftBtn.SetActive(true);
            }
            else
            {
                _GetAllGiftBtn.SetActive(false);
            }

            if (_listGiftInfo.Count - 1 < listCnt)
            {
                return;
            }

            LPUIListItem tmpNoMailItem = _dragPanel.GetItem(listCnt);
            if (tmpNoMailItem != null)
            {
                MessageListItem thisMessageItem = tmpNoMailItem as MessageListItem;
                thisMessageItem.EnableButton();
            }
        }

    }

    /// <summary>
    /// 设置底部按钮文字
    /// </summary>
    /// <param name="textType"></param>
    public void SetOneButtonLabelText(OnButtonType textType)
    {
        switch (textType)
        {
            case OnButtonType.Collect:
                _Labelsprite.text = Localization.Get("lb_mail_btn_yijian_1");
                break;

            case OnButtonType.Agree:
                _Labelsprite.text = Localization.Get("lb_mail_btn_yijian_2");
                break;
        }
    }

    /// <summary>
    /// 恢复【点击全部收信】
    /// </summary>
    public void AutoCollectFriendGifts(int count)
    {
        _inputBlocker.SetActive(true);

        _dragPanel.ResetPosition();
        _dragPanel.RemoveAt(0, true, 0f, ItemRemoved, OnItemRemoveTweenStart);
    }

    /// <summary>
    /// 恢复【点击全部收信】
    /// </summary>
    public int AutoCollectGifts(bool useTween = true)
    {
        _inputBlocker.SetActive(true);
        _dragPanel.ResetPosition();

        int retCnt = 0;

        int listCnt = _listGiftInfo.Count;
        int rmIdx = -1;
        for (int i = 0; i < listCnt; i++)
        {
            if (isGiftCanBeAutoCollected(_listGiftInfo[i]))
            {
                if (rmIdx == -1)
                {
                    rmIdx = i;
                }

                if (!useTween)
                {
                    _dragPanel.RemoveAt(i, false, 0f, null, null);
                    i--;
                    listCnt--;
                }

                retCnt++;
            }
        }

        if (useTween && rmIdx >= 0)
        {
            _dragPanel.RemoveAt(rmIdx, true, 0f, ItemRemoved, OnItemRemoveTweenStart);
        }

        return retCnt;
    }

    private void OnItemRemoveTweenStart(LPUIListItem item)
    {
        if (_isNormal == 2 && _listGiftInfo.Count == 0)
        {
            return;
        }

        StartCoroutine("StartNextTween");
    }

    IEnumerator StartNextTween()
    {
        yield return new WaitForSeconds(0.1f);

        if (_isNormal == 0)
        {
            int listCnt = _listFriendInfo.Count;
            
            for (int i = 0; i < listCnt; i++)
            {
                LPUIListItem LPItem = _dragPanel.GetItem(i);

                if (LPItem == null || LPItem.transform.GetComponent<iTween>() != null)
                {
                    continue;
                }

                if (_listFriendInfo[i].nMailType == (int)MailType.MAIL_TYPE_HEART && _maxNum <= _curHeart)
                {
                    continue;
                }

                _dragPanel.RemoveAt(i, true, 0f, ItemRemoved, OnItemRemoveTweenStart);

                break;
            }
        }
        else if (_isNormal == 1)
        {
            int listCnt = _listMaillInfo.Count;
            for (int i = 0; i < listCnt; i++)
            {
                LPUIListItem LPItem = _dragPanel.GetItem(i);

                if (LPItem == null || LPItem.transform.GetComponent<iTween>() != null)
                {
                    continue;
                }

                if (_listMaillInfo[i].nMailType == (int)MailType.MAIL_TYPE_HEART)
                {
                    if (_maxNum <= _curHeart)
                    {
                        continue;
                    }
                    else
                    {
                        _curHeart++;
                        SetFriendSendHeartLimit(_curHeart);
                    }
                }

                _dragPanel.RemoveAt(i, true, 0f, ItemRemoved, OnItemRemoveTweenStart);

                break;
            }
        }
        else if (_isNormal == 2)
        {
            int listCnt = _listGiftInfo.Count;
            for (int i = 0; i < listCnt; i++)
            {
                if (!isGiftCanBeAutoCollected(_listGiftInfo[i]))
                {
                    continue;
                }

                LPUIListItem LPItem = _dragPanel.GetItem(i);

                if (LPItem == null || LPItem.transform.GetComponent<iTween>() != null)
                {
                    continue;
                }

                _dragPanel.RemoveAt(i, true, 0f, ItemRemoved, OnItemRemoveTweenStart);

                break;
            }
        }
    }

    /// <summary>
    /// SCENE_MESSAGE 点击[OK],删除信件，减少信件数目 主要由自己处理
    /// </summary>
    public void RemoveAt(int mailCnt, long mailID)
    {
        int listCnt = -1;
        
        // 移动好友框
        if (_isNormal == 0)
        {
            for (int i = 0; i < _listFriendInfo.Count; i++)
            {
                if (_listFriendInfo[i].nMailID == mailID)
                {
                    listCnt = i;
                    break;
                }
            }

            if (_listFriendInfo.Count - 1 < listCnt)
            {
                return;
            }

            _dragPanel.RemoveAt(listCnt, true, 0f, ItemRemoved);

            if (_listFriendInfo.Count <= 0)
            {
                _GetAllGiftBtn.SetActive(false);
            }

            friendCount = _listFriendInfo.Count;
        }
        // 移动消息框
        else if (_isNormal == 1)
        {
            for (int i = 0; i < _listMaillInfo.Count; i++)
            {
                if (_listMaillInfo[i].nMailID == mailID)
                {
                    listCnt = i;
                    break;
                }
            }

            if (_listMaillInfo.Count - 1 < listCnt)
            {
                return;
            }

            _dragPanel.RemoveAt(listCnt, true, 0f, ItemRemoved);

            if (_listMaillInfo.Count <= 0)
            {
                _GetAllGiftBtn.SetActive(false);
            }

            messageCount = _listMaillInfo.Count;
        }
        // 移动礼物框
        else if (_isNormal == 2)
        {
            for (int i = 0; i < _listGiftInfo.Count; i++)
            {
                if (_listGiftInfo[i].nMailID == mailID)
                {
                    listCnt = i;
                    break;
                }
            }

            if (_listGiftInfo.Count - 1 < listCnt)
            {
                return;
            }

            _dragPanel.RemoveAt(listCnt, true, 0f, ItemRemoved);

            if (_listGiftInfo.Count <= 0)
            {
                _GetAllGiftBtn.SetActive(false);
            }

            ChangeGiftCount();
        }

        UpdateCount();
    }

    private void ItemRemoved(int mailIndex)
    {
        if (_isNormal == 0)
        {
            _listFriendInfo.RemoveAt(mailIndex);
            friendCount = _listFriendInfo.Count;

            if (friendCount == 0)
            {
                _noMessage.SetActive(true);
                _messageBox.SetActive(false);
            }
        }
        else if (_isNormal == 1)
        {
            _listMaillInfo.RemoveAt(mailIndex);
            messageCount = _listMaillInfo.Count;

            if (messageCount == 0)
            {
                _noMessage.SetActive(true);
                _messageBox.SetActive(false);
            }
        }
        else if (_isNormal == 2)
        {
            _listGiftInfo.RemoveAt(mailIndex);
            ChangeGiftCount();

            if (giftCount == 0)
            {
                _noMessage.SetActive(true);
                _messageBox.SetActive(false);
            }
        }

        UpdateCount();

        if (TutorialManager.instance.isOnGoing && LPCommon.instance.clickedLevel == 3)
        {
            TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_7, true);
        }
    }

    // -------------------------
    //  scrollView 全部移除
    // -------------------------
    public void DestroyItem()
    {
        _dragPanel.RemoveAll();
    }

    public void OnCloseButtonClicked()
    {
        CancelInvoke("OnCloseButtonClicked");

        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_7, true);
        SetDelegate(() =>
        {
            CloseCallback();
        }, false);

        OnClosePopupButtonClicked();
        _GetAllGiftBtn.SetActive(false);

        lastFriendCount = 0;
        lastMessageCount = 0;
        lastGiftCount = 0;

    }

    void CloseCallback()
    {
        DestroyItem();

        // 检查 战斗 教学 步骤
        TutorialManager.instance.NextStep(TutorialManager.TutorialStep.Outside_7, true);
    }

    public void OnGiftBoxClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        if (_isNormal == 2)
        {
            return;
        }

        _isNormal = 2;
        SetMessageButton();

        SetGiftInfo();
    }

    public void OnMessageBoxClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        _isNormal = 1;
        SetMessageButton();

        SetMailInfo();
    }

    public void OnFriendBoxClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        if (_isNormal == 0)
        {
            return;
        }

        _isNormal = 0;
        SetMessageButton();

        SetFriendInfo();
    }

    public void SetMessageButton()
    {
        if (_isNormal == 0)
        {
            _checkFriend.SetActive(true);
            _uncheckFriend.SetActive(false);
            _checkMessage.SetActive(false);
            _uncheckMessage.SetActive(true);
            _checkGift.SetActive(false);
            _uncheckGift.SetActive(true);
        }
        else if (_isNormal == 1)
        {
            _checkFriend.SetActive(false);
            _uncheckFriend.SetActive(true);
            _checkMessage.SetActive(true);
            _uncheckMessage.SetActive(false);
            _checkGift.SetActive(false);
            _uncheckGift.SetActive(true);

        }
        else
        {
            _checkFriend.SetActive(false);
            _uncheckFriend.SetActive(true);
            _checkMessage.SetActive(false);
            _uncheckMessage.SetActive(true);
            _checkGift.SetActive(true);
            _uncheckGift.SetActive(false);
        }
    }

    public void SetNomalCount()
    {
        msgCount = msgCount - 1;

        if (msgCount <= 0)
        {
            _messageCount.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _messageCount.transform.parent.gameObject.SetActive(true);
            if (msgCount > 99)
            {
                _messageCount.text = "99+";
            }
            else
            {
                _messageCount.text = msgCount.ToString();
            }
        }
    }

    /// <summary>
    /// SCENE_MESSAGE 收信
    /// </summary>
    public void OnTackOffAllBoxClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network"))
        {
            return;
        }

        if (_isNormal == 0)
        {
            QuickReceiveFriendsInMail();
        }
        else if (_isNormal == 1)
        {
            QuickReceiveHeartInMail();
        }
        else
        {
            RequestReceivePresentInMailAllBox();
        }

    }

    public bool isGiftCanBeAutoCollected(MAILINFO_V220 giftInfo)
    {
        return true;
    }

    //-------------------------------------------
    // 收发全部 好友心
    //-------------------------------------------
    private void QuickReceiveFriendsInMail()
    {
        if (NetworkController.isWaitingForResponse)
        {
            return;
        }

        REQ_V1_ReceivePresentInMailAllFriendBox msg = new REQ_V1_ReceivePresentInMailAllFriendBox();
        msg.nUserNo = LPCommon.instance.user._number;

        NetworkController.instance.HttpAsyncCall(msg, true, false, -1L, "rest/");
    }

    //-------------------------------------------
    // 删除全部 不能发送的信件
    //-------------------------------------------
    private void QuickReceiveHeartInMail()
    {
        if (NetworkController.isWaitingForResponse)
        {
            return;
        }

        REQ_V1_ReceivePresentInMailAllHeartBox msg = new REQ_V1_ReceivePresentInMailAllHeartBox();
        msg.nUserNo = LPCommon.instance.user._number;

        NetworkController.instance.HttpAsyncCall(msg, true, false, -1L, "rest/");
    }

    //-------------------------------------------
    // 收发全部 奖励
    //-------------------------------------------
    void RequestReceivePresentInMailAllBox()
    {
        if (NetworkController.isWaitingForResponse)
        {
            return;
        }

        REQ_V1_ReceivePresentInMailAllBox msg = new REQ_V1_ReceivePresentInMailAllBox();
        msg.nUserNo = LPCommon.instance.user._number;

        NetworkController.instance.HttpAsyncCall(msg, true, false, -1L, "rest/");
    }
}
