/*
 * Response message for opening a single treasure box, holding an error code, one reward given as
 * type and amount, and ruby and friends-coin counts. Only the id header is converted with
 * IPAddress.HostToNetworkOrder; every other field goes through RENVIVIA.Translator.Serializer.
 * GetLength, Save and Load list the fields in the same order.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;


[Serializable]
public sealed class RES_V120_TreasureBoxOpen : RENVIVIA.IMessage
{
    public const int nMsgID = 223752506;

    private bool bSubMessageFlag;

    // 错误码
    public int nErrCode;

    // 奖励物品类型
    public CommonRewardType nRewardType;

    // 奖励物品数量
    public ushort nRewardAmount;

    // 宝箱抽奖获得的钻石(去重复道具退还处理时)
    public uint nRuby;

    // 宝箱抽奖获得的友情币
    public uint nFriendsCoin;

    public RES_V120_TreasureBoxOpen()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        // The reward type is sized, written and read as a ushort, so its numeric value must fit in
        // 0 to 65535 to survive a round trip.
        nLength += RENVIVIA.Translator.Serializer.GetUShortLength((ushort)nRewardType);
        nLength += RENVIVIA.Translator.Serializer.GetUShortLength(nRewardAmount);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(nRuby);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(nFriendsCoin);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
        RENVIVIA.Translator.Serializer.SaveUShort(stream, (ushort)nRewardType);
        RENVIVIA.Translator.Serializer.SaveUShort(stream, nRewardAmount);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, nRuby);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, nFriendsCoin);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // If the header does not match, the exception leaves every field at its previous
            // value, since all assignments come after this check.
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V120_TreasureBoxOpen.Load() - Invalid message identifier");
            }
        }
        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        // The ushort read back is cast straight to CommonRewardType with no range check, so an
        // unknown number yields an enum value that has no named member.
        nRewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadUShort(stream);
        nRewardAmount = RENVIVIA.Translator.Serializer.LoadUShort(stream);
        nRuby = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        nFriendsCoin = RENVIVIA.Translator.Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
