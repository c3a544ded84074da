/*
 * Requests one page of a turntable's material reward records as message 10640, keyed by user
 * number, turntable ID and period. GetLength, Save and Load share one fixed layout: an optional ID
 * header, then a long, two ints and a short page number. The short type caps the requested page at
 * 32767. The matching response reports maxPage and curPage with the same width.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

//此类是协议处理类

// 消息编号:10640
public sealed class REQ_GetTurnTableMaterialRewardRecords : RENVIVIA.IMessage 
{
	public   const      int                 nMsgID = 10640;
    private bool bSubMessageFlag;
	public long        nUserNo;        // 用户ID
	public int        turnTableId;        // 转盘ID
	public int        period;        // 期数
	public short       page;        // 当前页码

    [XLua.BlackList]
	public REQ_GetTurnTableMaterialRewardRecords() { }
     
	public override int GetID(){ return REQ_GetTurnTableMaterialRewardRecords.nMsgID; }
	public override int GetLength() 
    {
        int retValue = 0;
        if (!bSubMessageFlag)
        {
            retValue += Serializer.GetIntLength(REQ_GetTurnTableMaterialRewardRecords.nMsgID);
        }
        // The order of these sums must mirror Save, so that the reported size matches the bytes
        // actually written.
        retValue += Serializer.GetLongLength((long)this.nUserNo);
        retValue += Serializer.GetIntLength(this.turnTableId);
        retValue += Serializer.GetIntLength(this.period);
        retValue += Serializer.GetShortLength(this.page);

        return retValue;
    }
	public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // The header is present only when the flag is clear. It is converted from network byte
            // order and must equal 10640, or the load throws without reading the body.
            var wMsgNo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (wMsgNo != nMsgID)
            {
                throw new RENVIVIAException("REQ_GetTurnTableMaterialRewardRecords.Load() - Invalid message identifier");
            }
        }
        this.nUserNo             = Serializer.LoadLong(stream);
        this.turnTableId         = Serializer.LoadInt(stream);
        this.period              = Serializer.LoadInt(stream);
        this.page                = Serializer.LoadShort(stream);
    }
	public override void Save(BinaryWriter stream) 
    {
        if (!bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveLong(stream, this.nUserNo);
        Serializer.SaveInt(stream, this.turnTableId);
        Serializer.SaveInt(stream, this.period);
        Serializer.SaveShort(stream, this.page);
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
