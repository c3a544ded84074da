/*
 * Returns one page of a turntable's material reward records as message 10641. It carries an error
 * code, the echoed user, turntable and period, the page bounds, then a count-prefixed list of
 * RES_TurnTableMaterialRewardRecord entries. GetLength, Save and Load all follow that layout, and
 * each record is sized, written and read as a nested message. The list is created in the
 * constructor and cleared at the start of each Load. So it is non-null unless reassigned, and a
 * reused object holds only the last page read.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

//此类是协议处理类

// 消息编号:10641
public sealed class RES_GetTurnTableMaterialRewardRecords : RENVIVIA.IMessage {
	public   const      int                 nMsgID = 10641;
    private             bool                bSubMessageFlag;
	public int        nErrCode;		// 错误码
	public long       nUserNo;        // 玩家编号
	public int        turnTableId;        // 转盘Id
	public int        period;        // 期数
	public short      maxPage;        // 最大页码
	public short      curPage;        // 当前页码
	/// <summary>
	/// Elements go on the wire in list order, and Load rebuilds them in the same order.
	/// </summary>
	public List<RES_TurnTableMaterialRewardRecord> turnTableRewardRecordList;        // 物资奖励记录集合

    [XLua.BlackList]
	public RES_GetTurnTableMaterialRewardRecords() {
        turnTableRewardRecordList = new List<RES_TurnTableMaterialRewardRecord>();
    }
     
	public override int GetID() { return RES_GetTurnTableMaterialRewardRecords.nMsgID; }
    public override int GetLength()
    {
        int retValue = 0;

        if (!bSubMessageFlag)
        {
            retValue += Serializer.GetIntLength(RES_GetTurnTableMaterialRewardRecords.nMsgID);
        }
        retValue += Serializer.GetIntLength(this.nErrCode);
        retValue += Serializer.GetLongLength(this.nUserNo);
        retValue += Serializer.GetIntLength(this.turnTableId);
        retValue += Serializer.GetIntLength(this.period);
        retValue += Serializer.GetShortLength(this.maxPage);
        retValue += Serializer.GetShortLength(this.curPage);
        // The count prefix is sized even when the list is empty, so an empty page still carries a
        // zero count.
        retValue += Serializer.GetIntLength(this.turnTableRewardRecordList.Count);
        foreach (RES_TurnTableMaterialRewardRecord tmp in this.turnTableRewardRecordList)
        {
            // Each record adds its own nested size, which varies with the lengths of its strings.
            retValue += Serializer.GetMessageLength(tmp);
        }
      
        return retValue;
    }
	public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveInt(stream, this.nErrCode);
        Serializer.SaveLong(stream, this.nUserNo);
        Serializer.SaveInt(stream, this.turnTableId);
        Serializer.SaveInt(stream, this.period);
        Serializer.SaveShort(stream, this.maxPage);
        Serializer.SaveShort(stream, this.curPage);
        // The count is written before the records so that Load knows how many nested messages
        // follow. For three records it writes 3, then three record bodies.
        Serializer.SaveInt(stream, this.turnTableRewardRecordList.Count);
        foreach (RES_TurnTableMaterialRewardRecord tmp in this.turnTableRewardRecordList)
        {
            Serializer.SaveMessage(stream, tmp);
        }
    }
    public override void Load(BinaryReader Stream)
    {
        if (!bSubMessageFlag)
        {
            var wMsgNo = IPAddress.NetworkToHostOrder(Stream.ReadInt32());
            if (wMsgNo != nMsgID)
            {
                throw new RENVIVIAException("RES_GetTurnTableMaterialRewardRecords.Load() - Invalid message identifier");
            }
        }

        this.nErrCode       = Serializer.LoadInt(Stream);
        this.nUserNo        = Serializer.LoadLong(Stream);
        this.turnTableId    = Serializer.LoadInt(Stream);
        this.period         = Serializer.LoadInt(Stream);
        this.maxPage        = Serializer.LoadShort(Stream);
        this.curPage        = Serializer.LoadShort(Stream);
        // Clearing first stops a reused response from appending this page to records left from an
        // earlier load.
        this.turnTableRewardRecordList.Clear();
        var count = Serializer.LoadInt(Stream);
        // A count of zero, or any negative count, runs no iterations and leaves the list empty.
        for (var i = 0; i < count; i++)
        {
            // A fresh record for each entry keeps the list items independent of one another.
            var tmp = new RES_TurnTableMaterialRewardRecord();
            Serializer.LoadMessage(Stream, tmp);
            this.turnTableRewardRecordList.Add(tmp);
        }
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
