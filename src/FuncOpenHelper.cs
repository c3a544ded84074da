/*
 * Tracks which lobby functions the player can see and which are unlocked, by comparing each
 * function's show level and open level with the player's current level. A singleton created on
 * first access holds the function list and three id lists: shown, opened and newly opened. The
 * Init methods fill the shown and opened lists once, until ClearData resets them, and the Update
 * methods recompute them as the level rises. Newly unlocked functions wait in _newFunc, and
 * ShowFuncOpenPopup works through that queue one popup at a time, with each popup's close callback
 * calling it again, before telling the stages to check their level movement.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RENVIVIA;

public class FuncOpenHelper
{
    public FuncOpenHelper()
    {
        // These two functions open their own gift popups instead of the generic FuncOpenPopup;
        // ShowFuncOpenPopup checks membership in this list to choose between the two paths.
        _funcOpenShowSelfPopup.Add((int)FunctionType.FIRST_CHARGE_REWARD);
        _funcOpenShowSelfPopup.Add((int)FunctionType.MONTH_CARD);
    }

    private static FuncOpenHelper _ins = null;
    public static FuncOpenHelper instance
    {
        get
        {
            if (_ins == null)
            {
                _ins = new FuncOpenHelper();
            }
            return _ins;
        }
    }

    List<FunctionBean> _additionalFuncList = new List<FunctionBean>();
    Dictionary<int, FunctionBean> _additionalFuncDic = new Dictionary<int, FunctionBean>();
    List<int> _shownFunc = new List<int>();
    List<int> _openedFunc = new List<int>();
    List<int> _newFunc = new List<int>();
    List<int> _funcOpenShowSelfPopup = new List<int>();
    public void SetAdditionalFuncList(List<FunctionBean> list)
    {
        // The list is stored by reference, not copied, so ClearData later empties the caller's
        // list as well.
        _additionalFuncList = list;
        for (int i = 0, imax = list.Count; i < imax; ++i)
        {
            FunctionBean func = list[i];
            if ((func.id == (int)FunctionType.FIRST_CHARGE_REWARD || func.id == (int)FunctionType.MONTH_CARD))
            {
                // Raises the open level of the two self-popup functions to their show level, so
                // they are never unlocked before they are visible; showLevel 10 with openLevel 5
                // becomes openLevel 10. This changes the caller's FunctionBean objects in place.
                if (func.openLevel < func.showLevel)
                {
                    func.openLevel = func.showLevel;
                }
            }

            // A repeated id overwrites the earlier dictionary entry, while the list keeps both;
            // entries from a previous call stay in the dictionary unless ClearData ran first.
            if (_additionalFuncDic.ContainsKey(func.id))
                _additionalFuncDic[func.id] = func;
            else
                _additionalFuncDic.Add(func.id, func);
        }
    }

    public void ClearData()
    {
        // Resetting the flags lets InitShownFunc and InitOpenedFunc fill their lists again after
        // the next login.
        _isShownFuncInited = false;
        _isOpenedFuncInited = false;
        if (_shownFunc != null) _shownFunc.Clear();
        if (_openedFunc != null) _openedFunc.Clear();
        if (_newFunc != null) _newFunc.Clear();
        if (_additionalFuncList != null) _additionalFuncList.Clear();
        if (_additionalFuncDic != null) _additionalFuncDic.Clear();
    }

    bool _isShownFuncInited = false;
    /// <summary>
    /// Returns true only on the call that actually filled the list. It does not clear _shownFunc
    /// first, so it depends on ClearData having emptied it.
    /// </summary>
    public bool InitShownFunc()
    {
        if (!_isShownFuncInited)
        {
            int usrLevel = LPCommon.instance.curLevel;
            for (int i = 0, imax = _additionalFuncList.Count; i < imax; ++i)
            {
                FunctionBean func = _additionalFuncList[i];
                if (func.showLevel <= usrLevel)
                    _shownFunc.Add(func.id);
            }

            UpdateFuncIconVisible();

            _isShownFuncInited = true;
            return true;
        }
        return false;
    }

    List<LPFunctionIcon> functionIcons = new List<LPFunctionIcon>();

    /// <summary>
    /// 功能图标可见性。
    /// </summary>
    void UpdateFuncIconVisible()
    {
        functionIcons.Clear();
        // Collects icons from the three lobby panels each time, so icons added to those panels
        // later are also covered.
        functionIcons.AddRange(NewLobbyControl.instance.functionIcons);
        functionIcons.AddRange(NewLeftBottomPanel.instance.functionIcons);
        functionIcons.AddRange(NewLobbyBottomPanel.instance.functionIcons);
        foreach (var func in functionIcons)
        {
            // Types without a special case below default to visible, so for them only the shown
            // list decides.
            bool visible = true;
            // 幸运大转盘显隐
            if (func.type == FunctionType.TURNTABLE)
            {
                visible = LPCommon.instance.isShowTurntbaleBtn;
            }
            // 晋升礼包
            else if (func.type == FunctionType.SPRIT_REWARD)
            {
                visible = NewLobbyControl.instance.spriteRewardLeftSeconds > 0;
            }
            // 欢迎贴纸
            else if (func.type == FunctionType.WELCOME_STAMP)
            {
                visible = !LPCommon.instance.welcomeShow;
            }
            // 每日签到
            else if (func.type == FunctionType.SIGN)
            {
                visible = LPCommon.instance.isCanSign;
            }
            
            // An icon is active only when its own condition holds and its function has reached its
            // show level; a type missing from the function list counts as not shown.
            func.gameObject.SetActive(visible && IsFuncShown(func.type));
        }
    }
    bool _isOpenedFuncInited = false;
    /// <summary>
    /// Functions already at their open level go straight into _openedFunc without entering
    /// _newFunc, so features unlocked before login never raise an open popup.
    /// </summary>
    public bool InitOpenedFunc()
    {
        if (!_isOpenedFuncInited)
        {
            int usrLevel = LPCommon.instance.curLevel;
            for (int i = 0, imax = _additionalFuncList.Count; i < imax; ++i)
            {
                FunctionBean func = _additionalFuncList[i];
                if (func.openLevel <= usrLevel)
                    _openedFunc.Add(func.id);
            }
            
            UpdateFuncIconEnanbled();

            _isOpenedFuncInited = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 更新图标的开关状态
    /// </summary>
    void UpdateFuncIconEnanbled()
    {
        // The bear park object is updated only when its function is shown, and it is enabled
        // according to the opened list.
        bool isShowBear = instance.IsFuncShown(FunctionType.BEAR_PARK) ;
        if (isShowBear)
        {
            NewLobbyControl.instance.setBeerObjEnable(instance.IsFuncOpened(FunctionType.BEAR_PARK), false);
        }
    }

    public void UpdateShownFunc()
    {
        // Rebuilt from scratch on each call, so functions whose show level is now above the
        // player's level are dropped.
        _shownFunc.Clear();
        int usrLevel = LPCommon.instance.curLevel;
        for (int i = 0, imax = _additionalFuncList.Count; i < imax; ++i)
        {
            FunctionBean func = _additionalFuncList[i];
            if (func.showLevel <= usrLevel && !_shownFunc.Contains(func.id))
                _shownFunc.Add(func.id);
        }

        UpdateFuncIconVisible();
    }

    public void UpdateNewOpenFunc()
    {
        // This runs before the loop below, so the bear park state reflects functions opened
        // earlier; a newly unlocked bear park is enabled when its popup closes.
        UpdateFuncIconEnanbled();

        int usrLevel = LPCommon.instance.curLevel;
        for (int i = 0, imax = _additionalFuncList.Count; i < imax; ++i)
        {
            FunctionBean func = _additionalFuncList[i];
            // Newly reached functions are only queued here; they move to _openedFunc once
            // ShowFuncOpenPopup or a popup close handles them.
            if (func.openLevel <= usrLevel && !_openedFunc.Contains(func.id))
                OpenNewFunc(func.id);
        }
    }

    /// <summary>
    /// Linear search that returns the first entry with a matching id, or null when there is none.
    /// </summary>
    public FunctionBean GetFunc(FunctionType func)
    {
        for (int i = 0, imax = _additionalFuncList.Count; i < imax; ++i)
        {
            if (_additionalFuncList[i].id == (int)func)
                return _additionalFuncList[i];
        }
        return null;
    }

    public bool HasNewFunc()
    {
        return _newFunc.Count > 0;
    }

    public void OpenNewFunc(int funcID)
    {
        for (int i = 0, imax = _additionalFuncList.Count; i < imax; ++i)
        {
            if (_additionalFuncList[i].id == funcID)
            {
                // Ids that have no FunctionType member are ignored, because the popup code casts
                // ids to FunctionType.
                if (Enum.IsDefined(typeof(FunctionType), funcID))
                    _newFunc.Add(_additionalFuncList[i].id);
                break;
            }
        }
    }

    public bool IsFuncShown(FunctionType funcType)
    {
        return IsFuncShown(GetFunc(funcType));
    }
    public bool IsFuncShown(FunctionBean func)
    {
        if (func == null)
        {
            return false;
        }
        return _shownFunc.Contains(func.id);
    }
    public bool IsFuncOpened(FunctionType funcType)
    {
        return IsFuncOpened(GetFunc(funcType));
    }
    public bool IsFuncOpened(FunctionBean func)
    {
        if (func == null)
        {
            return false;
        }
        return _openedFunc.Contains(func.id);
    }

    
    public void ShowFuncOpenPopup()
    {
        bool isShow = false;
        // Each pass looks at the head of the queue. Functions without an open notice are moved to
        // opened silently, and the loop continues.
        while (_newFunc.Count > 0)
        {
            var func = GetFunc((FunctionType)_newFunc[0]);
            if (func.isShowOpenNotice)
            {
                if (_funcOpenShowSelfPopup.Contains(func.id))
                {
                    switch ((FunctionType)func.id)
                    {
                        case FunctionType.FIRST_CHARGE_REWARD:
                            {
                                if (NetworkProxy.isNetWorkReachable()
                                    && !LPCommon.instance.firstChargeRewardReceived
                                    && !LPCommon.instance.firstChargeRewardCanGet)
                                {
                                    GiftPopup gift = PopupManager.instance.GetPopup<GiftPopup>();

                                    gift.SetDelegate(OnFirstChargeRewardPopupClosed, false);

                                    NewLobbyControl.instance.OnFirstChargeClick();
                                    isShow = true;
                                }
                                break;
                            }
                        case FunctionType.MONTH_CARD:
                            {
                                if (NetworkProxy.isNetWorkReachable()
                                    && LobbyUIControl.instance != null
                                    && !LobbyUIControl.instance.res_ShopPackages.isPayment
                                    )
                                {
                                    VipPopup vip = PopupManager.instance.GetPopup<VipPopup>();
                                    vip.SetDelegate(OnMonthCardPopupClosed, false);

                                    NewLobbyControl.instance.OnVipGiftBtnClick();
                                    isShow = true;
                                }

                                break;
                            }
                    }
                    // Self-popup functions leave the queue and are marked opened even if their
                    // popup was not shown. For example, MONTH_CARD with no network is dropped
                    // here, and the loop goes on to the next queued id.
                    _newFunc.Remove(func.id);
                    _openedFunc.Add(func.id);

                    if (isShow) break;
                }
                else
                {
                    // The generic popup leaves the function at the head of the queue;
                    // OnFuncOpenPopupClosed removes it once the popup is closed.
                    PopupManager.instance.ShowPopup<FuncOpenPopup>(null, 0, false, false).SetFunc(_additionalFuncDic[_newFunc[0]]);
                    isShow = true;
                    break;
                }
            }
            else
            {
                _newFunc.Remove(func.id);
                _openedFunc.Add(func.id);
            }
        }
        // When no popup was raised, the queue is empty and control goes straight to the stage
        // level check.
        if (!isShow)
        {
            CheckMoveLevel();
        }
    }

    public void OnFirstChargeRewardPopupClosed()
    {
        OnFuncOpenPopupClosed(GetFunc(FunctionType.FIRST_CHARGE_REWARD));
    }
    private void OnMonthCardPopupClosed()
    {
        OnFuncOpenPopupClosed(GetFunc(FunctionType.MONTH_CARD));
    }

    /// <summary>
    /// Marks the function opened and enables its lobby object if it has one. It then either shows
    /// the next queued popup or, once the queue is empty, runs the stage level check, so popups
    /// chain one after another.
    /// </summary>
    public void OnFuncOpenPopupClosed(FunctionBean func)
    {
        _newFunc.Remove(func.id);
        _openedFunc.Add(func.id);

        if (func.id == (int)FunctionType.BEAR_PARK)
        {
            NewLobbyControl.instance.setBeerObjEnable( true, true);
        }
        else if (func.id == (int)FunctionType.DIALY_QUESTION)
        {
            NewLobbyControl.instance.setEveryDayObjEnable(true, true);
        }

        if (HasNewFunc())
        {
            ShowFuncOpenPopup();
        }
        else
        {
            CheckMoveLevel();
        }
    }

    private void CheckMoveLevel()
    {
        // Stage movement is checked only when no beginner reward is pending; every list item is
        // cast to HorizontalStage.
        if (!LPCommon.instance.HasBeginnerReward())
        {

            List<LPUIListItem> items = HorizontalStageController.instance._scroll.mList;
            int count = items.Count;
            for (int i = 0; i < count; i++)
            {
                (items[i] as HorizontalStage).CheckMoveLevel();
            }
        }

    }
}
