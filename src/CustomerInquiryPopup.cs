/*
 * A customer inquiry popup with no C# behaviour of its own. Its Start, Update and constructor only
 * run Lua delegates when their static hooks are set, and otherwise do nothing beyond what
 * LPCommonPopup provides.
 */
using UnityEngine;

/// <summary>
/// 고객신청 팝업
/// </summary>
public class CustomerInquiryPopup : LPCommonPopup
{
    #region mono functions
    private void Start()
    {
        if (null != __Hotfix0_Start)
        {
            __Hotfix0_Start.__Gen_Delegate_Imp7(this);
            return;
        }
    }

    private void Update()
    {
        if (null != __Hotfix0_Update)
        {
            __Hotfix0_Update.__Gen_Delegate_Imp7(this);
            return;
        }
    }
    #endregion

    #region hotfix
    /// <summary>
    /// All three bridges stay null unless Lua assigns them, so by default each of these members
    /// does nothing.
    /// </summary>
    static XLua.DelegateBridge _c__Hotfix0_ctor = null;
    static XLua.DelegateBridge __Hotfix0_Start = null;
    static XLua.DelegateBridge __Hotfix0_Update = null;

    public CustomerInquiryPopup()
    {
        if (null != _c__Hotfix0_ctor)
        {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
            return;
        }
    }
    #endregion
}
