/*
 * Serializes one turn-table item, nMsgID 105710001, by flattening a TurnTableItemBean into eight
 * wire fields. In order, these are the turn-table ID, position, reward ID, UTF-8 reward name,
 * reward type, type, reward amount and a double weight. GetLength, Save and Load walk those fields
 * in the same order through the bean's getters and setters. The message ID header is included only
 * when the sub-message flag is clear.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_TurnTableItem : IMessage
{
    public const int nMsgID = 105710001;

    bool bSubMessageFlag = false;

    //==========================================================================================
    // Members
    //==========================================================================================

    public TurnTableItemBean turnTableItem;

    //==========================================================================================
    // RENVIVIA Methods
    //==========================================================================================

    public RES_TurnTableItem()
    {
        // Creating the bean here lets GetLength and Save run on a freshly built message without a
        // null turnTableItem.
        this.turnTableItem = new TurnTableItemBean();
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(RES_TurnTableItem.nMsgID);

        nLength += Serializer.GetIntLength(this.turnTableItem.getTurnTableId());
        nLength += Serializer.GetIntLength(this.turnTableItem.getPosition());
        nLength += Serializer.GetIntLength(this.turnTableItem.getRewardId());
        // The reward name's byte count depends on its text, so it is measured with the same utf-8
        // encoding that Save writes it with.
        nLength += Serializer.GetStringLength(this.turnTableItem.getRewardName(), "utf-8");
        nLength += Serializer.GetIntLength(this.turnTableItem.getRewardType());
        nLength += Serializer.GetIntLength(this.turnTableItem.getType());
        nLength += Serializer.GetIntLength(this.turnTableItem.getRewardAmount());
        nLength += Serializer.GetDoubleLength(this.turnTableItem.getWeight());
        return nLength;
    }

    public override void Save(BinaryWriter Stream)
    {
        if (!this.bSubMessageFlag)
            Serializer.SaveInt(Stream, RES_TurnTableItem.nMsgID);

        Serializer.SaveInt(Stream, this.turnTableItem.getTurnTableId());
        Serializer.SaveInt(Stream, this.turnTableItem.getPosition());
        Serializer.SaveInt(Stream, this.turnTableItem.getRewardId());
        Serializer.SaveString(Stream, this.turnTableItem.getRewardName(), "utf-8");
        Serializer.SaveInt(Stream, this.turnTableItem.getRewardType());
        Serializer.SaveInt(Stream, this.turnTableItem.getType());
        Serializer.SaveInt(Stream, this.turnTableItem.getRewardAmount());
        Serializer.SaveDouble(Stream, this.turnTableItem.getWeight());
    }

    public override void Load(BinaryReader Stream)
    {
        if (!this.bSubMessageFlag)
        {
            Int32 nCheckID = IPAddress.NetworkToHostOrder(Stream.ReadInt32());
            if (nCheckID != RES_TurnTableItem.nMsgID)
                throw new RENVIVIAException("RES_TurnTableItem.Load() - Invalid message identifier");
        }

        // Load replaces the bean instead of filling the existing one. Any reference a caller took
        // to the old turnTableItem therefore stops reflecting this message.
        this.turnTableItem = new TurnTableItemBean();
        this.turnTableItem.setTurnTableId(Serializer.LoadInt(Stream));
        this.turnTableItem.setPosition(Serializer.LoadInt(Stream));
        this.turnTableItem.setRewardId(Serializer.LoadInt(Stream));
        this.turnTableItem.setRewardName(Serializer.LoadString(Stream, "utf-8"));
        this.turnTableItem.setRewardType(Serializer.LoadInt(Stream));
        this.turnTableItem.setType(Serializer.LoadInt(Stream));
        this.turnTableItem.setRewardAmount(Serializer.LoadInt(Stream));
        // The weight is the last field and the only double, read in the same position Save wrote
        // it.
        this.turnTableItem.setWeight(Serializer.LoadDouble(Stream));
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
