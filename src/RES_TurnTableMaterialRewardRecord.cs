/*
 * Serializes one reward record, message 106410001, as a user name, an int reward way, a
 * description and a date, with the three strings encoded as UTF-8. The record lives in a
 * TurnTableMaterialRewardRecord object that is read through getters and filled through setters.
 * All three methods visit its fields in that same order. RES_GetTurnTableMaterialRewardRecords
 * sizes, writes and reads a list of these as nested messages.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

//此类是协议处理类

// 消息编号:106410001
// 转盘奖品记录是一个TurnTableMaterialRewardRecord协议。
public sealed class RES_TurnTableMaterialRewardRecord : RENVIVIA.IMessage {
	public   const      int                 nMsgID = 106410001;
    private             bool                bSubMessageFlag;
	public TurnTableMaterialRewardRecord materialRewardRecord;

    [XLua.BlackList]
	public RES_TurnTableMaterialRewardRecord() { 
		this.materialRewardRecord         = new TurnTableMaterialRewardRecord();
        // False by default, so a record handled on its own carries the 106410001 header.
        this.bSubMessageFlag = false;
    }
     
	public override int GetID() { return RES_TurnTableMaterialRewardRecord.nMsgID; }
    public override int GetLength()
    {
        int retValue = 0;
        if (!bSubMessageFlag)
        {
            retValue += Serializer.GetIntLength(nMsgID);
        }
       
        // Each string's size is its UTF-8 byte length as computed by Serializer, so records with
        // the same fields can still differ in length.
        retValue += Serializer.GetStringLength(this.materialRewardRecord.getUserName(), "utf-8");
        retValue += Serializer.GetIntLength(this.materialRewardRecord.getRewardWay());
        retValue += Serializer.GetStringLength(this.materialRewardRecord.getRewardDesc(), "utf-8");
        retValue += Serializer.GetStringLength(this.materialRewardRecord.getDate(), "utf-8");

        return retValue;
    }
	public override void Save(BinaryWriter Stream) {
        if (!bSubMessageFlag)
        {
            Serializer.SaveInt(Stream, nMsgID);
        }

        Serializer.SaveString(Stream, this.materialRewardRecord.getUserName(), "utf-8");
        Serializer.SaveInt(Stream, this.materialRewardRecord.getRewardWay());
        Serializer.SaveString(Stream, this.materialRewardRecord.getRewardDesc(), "utf-8");
        Serializer.SaveString(Stream, this.materialRewardRecord.getDate(), "utf-8");
    }
    public override void Load(BinaryReader Stream)
    {
        if (!bSubMessageFlag)
        {
            var wMsgNo = IPAddress.NetworkToHostOrder(Stream.ReadInt32());
            if (wMsgNo != nMsgID)
            {
                throw new RENVIVIAException("RES_TurnTableMaterialRewardRecord.Load() - Invalid message identifier");
            }
        }

        // Load replaces the record object instead of updating it. A reference to the old record
        // taken before loading keeps its previous values.
        this.materialRewardRecord = new TurnTableMaterialRewardRecord();

        // Reads follow Save's order exactly: name, way, description, date. Swapping any two would
        // read int bytes as string data or the reverse.
        this.materialRewardRecord.setUserName(Serializer.LoadString(Stream, "utf-8"));
        this.materialRewardRecord.setRewardWay(Serializer.LoadInt(Stream));
        this.materialRewardRecord.setRewardDesc(Serializer.LoadString(Stream, "utf-8"));
        this.materialRewardRecord.setDate(Serializer.LoadString(Stream, "utf-8"));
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
