/*
 * Encodes and decodes the reply to REQ_GetAcceptedMaterialRewards. It echoes the request's four
 * fields after nErrCode, then carries a counted list of RES_TurnTableMaterialReward messages. Each
 * element goes through the Serializer's message helpers, so its own length and layout come from
 * that element's class. The count is written before the elements so Load knows how many to read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENVIVIA;
using System.Net;
using Serializer = RENVIVIA.Translator.Serializer;

public sealed class RES_GetAcceptedMaterialRewards : IMessage
{
    public const int nMsgID = 10621;
    private bool bSubMessageFlag;
    public int nErrCode;
    public long nUserNo;
    public int turnTableId;
    public int period;
    public int acceptRewardId;
    /// <summary>
    /// Created empty by the constructor. GetLength and Save iterate it directly, so it must not be
    /// null.
    /// </summary>
    public List<RES_TurnTableMaterialReward> turnTableMaterialRewardList;

    public RES_GetAcceptedMaterialRewards()
    {
        this.turnTableMaterialRewardList = new List<RES_TurnTableMaterialReward>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(nMsgID);
        }
        intLength += Serializer.GetIntLength(this.nErrCode);
        intLength += Serializer.GetLongLength(this.nUserNo);
        intLength += Serializer.GetIntLength(this.turnTableId);
        intLength += Serializer.GetIntLength(this.period);
        intLength += Serializer.GetIntLength(this.acceptRewardId);
        // Example: two rewards give the count term plus the two elements' message lengths, while
        // an empty list adds only the count term.
        intLength += Serializer.GetIntLength(this.turnTableMaterialRewardList.Count);
        foreach (RES_TurnTableMaterialReward reward in this.turnTableMaterialRewardList)
        {
            intLength += Serializer.GetMessageLength(reward);
        }
        return intLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveInt(stream, this.nErrCode);
        Serializer.SaveLong(stream, this.nUserNo);
        Serializer.SaveInt(stream, this.turnTableId);
        Serializer.SaveInt(stream, this.period);
        Serializer.SaveInt(stream, this.acceptRewardId);
        Serializer.SaveInt(stream, this.turnTableMaterialRewardList.Count);
        foreach (RES_TurnTableMaterialReward reward in this.turnTableMaterialRewardList)
        {
            Serializer.SaveMessage(stream, reward);
        }
    }

    public override void Load(BinaryReader Stream)
    {
        if (!this.bSubMessageFlag && (IPAddress.NetworkToHostOrder(Stream.ReadInt32()) != nMsgID))
        {
            throw new RENVIVIAException("RES_GetAcceptedMaterialRewards.Load() - Invalid message identifier");
        }
        this.nErrCode = Serializer.LoadInt(Stream);
        this.nUserNo = Serializer.LoadLong(Stream);
        this.turnTableId = Serializer.LoadInt(Stream);
        this.period = Serializer.LoadInt(Stream);
        this.acceptRewardId = Serializer.LoadInt(Stream);
        // Clearing first keeps a second Load on the same object from appending to the earlier
        // contents.
        this.turnTableMaterialRewardList.Clear();
        // A count of zero or less skips the loop and leaves the list empty.
        int num = Serializer.LoadInt(Stream);
        for (int i = 0; i < num; i++)
        {
            // Each element is created fresh and loaded before it is added, so an element whose
            // read throws is never added to the list.
            RES_TurnTableMaterialReward item = new RES_TurnTableMaterialReward();
            Serializer.LoadMessage(Stream, item);
            this.turnTableMaterialRewardList.Add(item);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
