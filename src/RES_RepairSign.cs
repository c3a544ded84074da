using System;
using System.IO;
using RENVIVIA.Translator;
using RENVIVIA;
using UnityEngine;
using XLua;

public class RES_RepairSign : RENVIVIA.IMessage
{
	public const int nMsgID = 10742;
    private bool bSubMessageFlag;
	public int nErrCode;
	public byte signDay;
	public byte repairDay;
	public Reward repairCost;

#if UNITY_HOTFIX_MOCK
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
#endif

	public RES_RepairSign()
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
		nLen += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
		if (nErrCode == 0)		//成功
		{
			nLen += RENVIVIA.Translator.Serializer.GetByteLength(signDay);
			nLen += RENVIVIA.Translator.Serializer.GetByteLength(repairDay);
			if (repairCost != null)
			{
				nLen += RENVIVIA.Translator.Serializer.GetBooleanLength(true);
				nLen += RENVIVIA.Translator.Serializer.GetUIntLength((uint)repairCost.rewardType);
				nLen += RENVIVIA.Translator.Serializer.GetUIntLength((uint)repairCost.rewardAmount);
			}
			else
			{
				nLen += RENVIVIA.Translator.Serializer.GetBooleanLength(false);
			}
		}

        return nLen;
	}

    [XLua.BlackList]
    public override Boolean GetSubMessageFlag()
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

	[XLua.BlackList]
    public override void Load(BinaryReader LoadStream)
	{
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_Load;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp14(this, LoadStream);
            return;
        }
#endif

        if (!bSubMessageFlag)
        {
            int nMsgIDLen = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
            if (nMsgIDLen != nMsgID)
            { throw new RENVIVIA.RENVIVIAException("RES_RepairSign.Load() - Invalid message identifier"); }
        }
		nErrCode = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
		if (nErrCode == 0)
		{
			signDay = RENVIVIA.Translator.Serializer.LoadByte(LoadStream);
			repairDay = RENVIVIA.Translator.Serializer.LoadByte(LoadStream);
			if (RENVIVIA.Translator.Serializer.LoadBoolean(LoadStream))
			{
				repairCost = new Reward();
				repairCost.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadUInt(LoadStream);
				repairCost.rewardAmount = (uint)RENVIVIA.Translator.Serializer.LoadUInt(LoadStream);
			}
		}

		return;
	}

	[XLua.BlackList]
    public override void Save(BinaryWriter saveStream)
	{
#if UNITY_HOTFIX_MOCK
        XLua.DelegateBridge bridge = __Hotfix0_Save;
        if (bridge != null)
        {
            bridge.__Gen_Delegate_Imp14(this, saveStream);
            return;
        }
#endif

        if (!bSubMessageFlag)
        {
            RENVIVIA.Translator.Serializer.SaveInt(saveStream, nMsgID);
        }
        RENVIVIA.Translator.Serializer.SaveInt(saveStream, nErrCode);
		if (nErrCode == 0)		//成功
		{
			RENVIVIA.Translator.Serializer.SaveByte(saveStream, signDay);
			RENVIVIA.Translator.Serializer.SaveByte(saveStream, repairDay);
			if (repairCost != null)
			{
				RENVIVIA.Translator.Serializer.SaveBoolean(saveStream, true);
				RENVIVIA.Translator.Serializer.SaveUInt(saveStream, (uint)repairCost.rewardType);
				RENVIVIA.Translator.Serializer.SaveUInt(saveStream, (uint)repairCost.rewardAmount);
			}
			else
			{
				RENVIVIA.Translator.Serializer.SaveBoolean(saveStream, false);
			}
		}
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
    #endregion
} //end of class RES_RepairSign
