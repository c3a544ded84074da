/*
 * Response message for a one-key treasure box open, holding an error code, a list of rewards, and
 * ruby and friends-coin amounts. The reward list goes on the wire as a one-byte count followed by
 * each reward's type as an int and its amount as a uint. Load rebuilds the list from that count
 * into new Reward objects. GetLength, Save and Load must keep the same field order, with the id
 * header first unless the sub-message flag is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

using System.Xml.Serialization;

public sealed class RES_OneKeyTreasureBoxOpen : RENVIVIA.IMessage
{
    public const int nMsgID = 11151;

    //错误码
    public int nErrCode;

    //抽取的物品
    public List<Reward> rewardList;

    //获得的钻石
    public int nRuby;

    //获得的友情币
    public int nFriendsCoin;

    private bool bSubMessageFlag;

    public RES_OneKeyTreasureBoxOpen()
    {
        rewardList = new List<Reward>();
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
        // The count takes exactly one byte, matching the SaveByte call in Save. For example, two
        // rewards add 1 plus two type lengths and two amount lengths.
        nLength += sizeof(byte);   //List Size
        foreach (Reward reward in rewardList)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength((int)reward.rewardType);
            nLength += RENVIVIA.Translator.Serializer.GetUIntLength(reward.rewardAmount);
        }
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(nRuby);
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(nFriendsCoin);

        return nLength;
    }

    public override void Save(BinaryWriter SaveStream)
    {
        if (!bSubMessageFlag)
        {
            RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nMsgID);
        }

        RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nErrCode);
        // The cast keeps only the low eight bits, so the list must hold at most 255 rewards for
        // Load to read back the same number. A list of 256 entries would be sent with a count of
        // 0.
        RENVIVIA.Translator.Serializer.SaveByte(SaveStream, (byte)rewardList.Count);
        foreach (Reward reward in rewardList)
        {
            RENVIVIA.Translator.Serializer.SaveInt(SaveStream, (int)reward.rewardType);
            RENVIVIA.Translator.Serializer.SaveUInt(SaveStream, reward.rewardAmount);
        }
        RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nRuby);
        RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nFriendsCoin);
    }

    public override void Load(BinaryReader LoadStream)
    {
        if (!bSubMessageFlag)
        {
            int nMessageID = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_OneKeyTreasureBoxOpen.Load() - Invalid message identifier");
            }
        }

        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);

        // Clearing first means a reused instance ends up with only the rewards from this stream,
        // rather than having them appended to older ones.
        rewardList.Clear();
        int loadRewardArraySize = RENVIVIA.Translator.Serializer.LoadByte(LoadStream);

        for (int i = 0; i < loadRewardArraySize; i++)
        {
            Reward reward = new Reward();

            reward.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadInt(LoadStream);

            reward.rewardAmount = RENVIVIA.Translator.Serializer.LoadUInt(LoadStream);

            rewardList.Add(reward);
        }

        nRuby = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);

        nFriendsCoin = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);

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
