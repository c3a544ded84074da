using System;
using System.IO;
using System.Collections.Generic;
using RENVIVIA.Translator;
using RENVIVIA;
using UnityEngine;
using XLua;

public sealed class RES_VipGiftInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 10141;
    private bool bSubMessageFlag;
	public bool hasPay;
	public long residueTime;
	public bool hasReceive;
	public byte lstCount;
	public List<Reward> packsDatalst;
	public Reward everyRewardData;

#if UNITY_HOTFIX_MOCK
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
#endif

	public RES_VipGiftInfo()
	{
        this.bSubMessageFlag = false;

		packsDatalst = new List<Reward>();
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
		nLen += RENVIVIA.Translator.Serializer.GetBooleanLength(hasPay);
		nLen += RENVIVIA.Translator.Serializer.GetLongLength(residueTime);
		nLen += RENVIVIA.Translator.Serializer.GetBooleanLength(hasReceive);
		nLen += RENVIVIA.Translator.Serializer.GetByteLength(lstCount);
		for (int i = 0; i < packsDatalst.Count; i++)
		{
			nLen += RENVIVIA.Translator.Serializer.GetMessageLength(packsDatalst[i]);
		}
		nLen += RENVIVIA.Translator.Serializer.GetMessageLength(everyRewardData);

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
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, hasPay);
		RENVIVIA.Translator.Serializer.SaveLong(stream, residueTime);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, hasReceive);
		RENVIVIA.Translator.Serializer.SaveByte(stream, lstCount);
		foreach (IMessage var in packsDatalst)
		{
			RENVIVIA.Translator.Serializer.SaveMessage(stream, var);
		}
		RENVIVIA.Translator.Serializer.SaveMessage(stream, everyRewardData);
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
            { throw new RENVIVIA.RENVIVIAException("RES_VipGiftInfo.Load() - Invalid message identifier"); }
        }
		hasPay = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		residueTime = RENVIVIA.Translator.Serializer.LoadLong(stream);
		hasReceive = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		lstCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		for (int i = 0; i < lstCount; i++)
		{
			Reward pack = new Reward();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, pack);
			packsDatalst.Add(pack);
		}
		everyRewardData = new Reward();
		RENVIVIA.Translator.Serializer.LoadMessage(stream, everyRewardData);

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
} //end of class RES_VipGiftInfo
