using System;
using System.IO;
using RENVIVIA.Translator;
using RENVIVIA;
using UnityEngine;
using XLua;

public sealed class REQ_GetEveryDayAward : RENVIVIA.IMessage
{
	public const int nMsgID = 10150;
    private bool bSubMessageFlag;
	public long userNo;

#if UNITY_HOTFIX_MOCK
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
#endif

	public REQ_GetEveryDayAward()
	{
        this.bSubMessageFlag = false;
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = _c__Hotfix0_ctor;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp7(this);
        }
#endif

		return;
	}

    #region override RENVIVIA.IMessage
    [XLua.BlackList]
    public override int GetID() { 
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_GetID;
        if (bridge != null)
        {
            return bridge.__Gen_Delegate_Imp8(this);
        }
#endif
        return nMsgID; }

    [XLua.BlackList]
	public override int GetLength()
	{
        int nLen = 0;
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_GetLength;
        if (bridge != null)
        {
            return bridge.__Gen_Delegate_Imp8(this);
        }
#endif

        if (!bSubMessageFlag)
        {
            nLen += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
		nLen += RENVIVIA.Translator.Serializer.GetLongLength(userNo);

        return nLen;
	}

    [XLua.BlackList]
	public override void Save(BinaryWriter stream)
	{
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_Save;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp14(this, stream);
            return;
        }
#endif

        if (!bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
		return;
	}

    [XLua.BlackList]
    public override void Load(BinaryReader stream)
	{
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_Load;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp14(this, stream);
            return;
        }
#endif

        if (!bSubMessageFlag)
        {
            int nMsgIDLen = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDLen != nMsgID)
            { throw new RENVIVIA.RENVIVIAException("REQ_GetEveryDayAward.Load() - Invalid message identifier"); }
        }
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);

		return;
	}

    [XLua.BlackList]
    public override void SetSubMessageFlag(Boolean bSubMessageFlag)
    {
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_SetSubMessageFlag;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp18(this, bSubMessageFlag);
            return;
        }
#endif

        this.bSubMessageFlag = bSubMessageFlag;
	}

    [XLua.BlackList]
    public override bool GetSubMessageFlag()
    {
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_GetSubMessageFlag;
        if (bridge != null)
        {
            return bridge.__Gen_Delegate_Imp6(this);
        }
#endif

        return bSubMessageFlag;
	}
    #endregion
} //end of class REQ_GetEveryDayAward
