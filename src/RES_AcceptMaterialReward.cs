/*
 * Holds the reply to a material reward claim, message 10631. It carries an error code, the echoed
 * user, turntable, period and reward IDs, a remaining amount, a time-range string, and a nested
 * RES_TurnTableMaterialReward that describes the reward. GetLength, Save and Load share one order,
 * ending with the nested message, whose size and bytes come from Serializer.GetMessageLength and
 * SaveMessage. The constructor and Load both give the nested field a fresh instance, so it is
 * non-null after either unless a caller assigns null.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

//此类是协议处理类

// 消息编号:10631
// 领取物资奖励响应
public sealed class RES_AcceptMaterialReward : RENVIVIA.IMessage {
	public   const      int                 nMsgID = 10631;
    private             bool                bSubMessageFlag;
	public int 		   nErrCode;		// 错误码
	public long        nUserNo;        // 玩家编号
	public int         turnTableId;        // 转盘ID
	public int         period;        // 转盘期数
	public int 		   acceptRewardId;        // 领取奖品Id XTurnTableMaterialReward表数据Id
	public long        remainAmount;        // 剩余数量
	public string      acceptTimeRange;        // 领取时间段, 使用一个固定日期,拼接指定的时、分
	/// <summary>
	/// Owned by this message. Load discards any previous instance and fills a new one rather than
	/// reusing it.
	/// </summary>
	public RES_TurnTableMaterialReward turnTableMaterialReward;

    [XLua.BlackList]
	public RES_AcceptMaterialReward() { 
        // Created up front so that GetLength and Save can run on a freshly built reply without
        // meeting a null nested message.
        this.turnTableMaterialReward      = new RES_TurnTableMaterialReward();
    }
     
	public override int GetID() { return RES_AcceptMaterialReward.nMsgID; }
    public override int GetLength()
    {
        int retValue = 0;
        if (!bSubMessageFlag)
        {
            retValue += Serializer.GetIntLength(RES_AcceptMaterialReward.nMsgID);
        }
        retValue += Serializer.GetIntLength(this.nErrCode);
        retValue += Serializer.GetLongLength(this.nUserNo);
        retValue += Serializer.GetIntLength(this.turnTableId);
        retValue += Serializer.GetIntLength(this.period);
        retValue += Serializer.GetIntLength(this.acceptRewardId);
        retValue += Serializer.GetLongLength(this.remainAmount);
        // Strings are sized and written as UTF-8, so the count follows encoded bytes, not
        // characters; a Chinese character takes three bytes.
        retValue += Serializer.GetStringLength(this.acceptTimeRange, "utf-8");
        retValue += Serializer.GetMessageLength(this.turnTableMaterialReward);

        return retValue;
    }
	public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveInt(stream, this.nErrCode);
        Serializer.SaveLong(stream, this.nUserNo);
        Serializer.SaveInt(stream, this.turnTableId);
        Serializer.SaveInt(stream, this.period);
        Serializer.SaveInt(stream, this.acceptRewardId);
        Serializer.SaveLong(stream, this.remainAmount);
        Serializer.SaveString(stream, this.acceptTimeRange, "utf-8");
        Serializer.SaveMessage(stream, this.turnTableMaterialReward);
    }
    public override void Load(BinaryReader Stream)
    {
        if (!bSubMessageFlag)
        {
            var wMsgNo = IPAddress.NetworkToHostOrder(Stream.ReadInt32());
            if (wMsgNo != nMsgID)
            {
                throw new RENVIVIAException(" RES_AcceptMaterialReward.Load() - Invalid message identifier");
            }
        }
        this.nErrCode                   = Serializer.LoadInt(Stream);
        this.nUserNo                    = Serializer.LoadLong(Stream);
        this.turnTableId                = Serializer.LoadInt(Stream);
        this.period                     = Serializer.LoadInt(Stream);
        this.acceptRewardId             = Serializer.LoadInt(Stream);
        this.remainAmount               = Serializer.LoadLong(Stream);
        this.acceptTimeRange            = Serializer.LoadString(Stream, "utf-8");
        // Loading into a new object means a reply reused across loads never mixes old nested
        // values with new ones.
        this.turnTableMaterialReward    = new RES_TurnTableMaterialReward();
        Serializer.LoadMessage(Stream, this.turnTableMaterialReward);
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
