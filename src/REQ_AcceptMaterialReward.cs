/*
 * Carries a request to claim a material reward from a turntable as message 10630: a user number,
 * turntable, period, claimed reward and one more id. GetLength, Save and Load walk the same five
 * fields in the same order. A field added to one of them must be added to all three at the same
 * position, or the byte count and the reader's offsets drift. The sub-message flag decides, in all
 * three, whether the leading message ID is counted, written and checked.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

//此类是协议处理类

// 消息编号:10630
// 领取物资奖励的请求
public sealed class REQ_AcceptMaterialReward : RENVIVIA.IMessage 
{
	public   const      int                 nMsgID = 10630;
    private bool bSubMessageFlag;
	public long       nUserNo;        // 用户ID
	public int  turnTableId;        // 转盘ID
	public int  period;        // 期数
	public int acceptRewardId;
	public int id;

    [XLua.BlackList]
	public REQ_AcceptMaterialReward() { }

	public override int GetID(){ return REQ_AcceptMaterialReward.nMsgID; }
	public override int GetLength() 
    {
        int retValue = 0;
        // Only a top-level message carries its ID. With the flag set, the size leaves the ID out,
        // matching what Save writes and Load expects.
        if (!bSubMessageFlag)
        {
            retValue += Serializer.GetIntLength(REQ_AcceptMaterialReward.nMsgID);
        }
        retValue += Serializer.GetLongLength((long)this.nUserNo);
        retValue += Serializer.GetIntLength(this.turnTableId);
        retValue += Serializer.GetIntLength(this.period);
		retValue += Serializer.GetIntLength (this.acceptRewardId);
		retValue += Serializer.GetIntLength (this.id);

        return retValue;
    }
	public override void Load(BinaryReader stream) 
    {
        if (!bSubMessageFlag)
        {
            // The four ID bytes are read directly and converted from network byte order. Any value
            // other than 10630 stops the load before any field is read.
            var wMsgNo = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (wMsgNo != nMsgID)
            {
                throw new RENVIVIAException(this.GetType().Name + ".Load() - Invalid message identifier");
            }
        }
        this.nUserNo             = Serializer.LoadLong(stream);
        this.turnTableId         = Serializer.LoadInt(stream);
        this.period              = Serializer.LoadInt(stream);
		this.acceptRewardId      = Serializer.LoadInt(stream);
		this.id				     = Serializer.LoadInt (stream);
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
		Serializer.SaveInt(stream, this.acceptRewardId);
		Serializer.SaveInt(stream, this.id);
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
