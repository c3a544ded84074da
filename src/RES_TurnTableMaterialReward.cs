/*
 * Flattens a TurnTableMaterialReward and its TurnTableMaterialRewardBean into one message,
 * 106210001, which is used as the nested reward inside the claim reply. Most fields come from the
 * bean. Remaining amount and status come from the wrapper itself and sit at fixed positions
 * between them, so GetLength, Save and Load must keep the same ten-field order. When there is no
 * bean, sizing and writing use a new default bean instead. Load always builds a new wrapper and
 * bean pair.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using RENVIVIA;

//此类是协议处理类

// 消息编号:106210001
// 使用转盘奖品的响应是一个TurnTableMaterialReward协议。
public sealed class RES_TurnTableMaterialReward : RENVIVIA.IMessage {
	public   const      int                 nMsgID = 106210001;
    private             bool                bSubMessageFlag;
	public TurnTableMaterialReward turnTableMaterialReward;

    [XLua.BlackList]
	public RES_TurnTableMaterialReward() { 
		this.turnTableMaterialReward         = new TurnTableMaterialReward();
        // The flag starts false, so a standalone instance writes and expects its ID header.
        this.bSubMessageFlag = false;
    }
     
	public override int GetID() { return RES_TurnTableMaterialReward.nMsgID; }
    public override int GetLength()
    {
        int retValue = 0;
        if (!bSubMessageFlag)
        {
            retValue += Serializer.GetIntLength(nMsgID);
        }
        
        // GetLength and Save apply the same null fallback, so the size always describes exactly
        // what Save writes. The fallback bean is not stored back on the wrapper.
        TurnTableMaterialRewardBean tmp = this.turnTableMaterialReward.getTurnTableMaterialRewardBean();
        if (tmp == null)
        {
            tmp = new TurnTableMaterialRewardBean();
        }
        
        retValue += Serializer.GetIntLength(tmp.getAcceptRewardId());
        retValue += Serializer.GetIntLength(tmp.getId());
        // The name is the only variable-length field here and is sized as UTF-8 bytes.
        retValue += Serializer.GetStringLength(tmp.getName(), "utf-8");
        retValue += Serializer.GetIntLength(tmp.getType());
        retValue += Serializer.GetIntLength(tmp.getAmount());
        // Remaining amount is read from the wrapper, not the bean. On the wire it sits between
        // amount and consumed amount.
        retValue += Serializer.GetIntLength(this.turnTableMaterialReward.getRemainAmount());
        retValue += Serializer.GetIntLength(tmp.getConsumedAmount());
        retValue += Serializer.GetIntLength(tmp.getLimit());
        retValue += Serializer.GetIntLength(tmp.getDiscount());
        retValue += Serializer.GetIntLength(this.turnTableMaterialReward.getStatus());

        return retValue;
    }
	public override void Save(BinaryWriter Stream) {
        if (!bSubMessageFlag)
        {
            Serializer.SaveInt(Stream, nMsgID);
        }
        
        TurnTableMaterialRewardBean tmp = this.turnTableMaterialReward.getTurnTableMaterialRewardBean();
        if(tmp==null){
            tmp=new TurnTableMaterialRewardBean();
        }
        
        Serializer.SaveInt(Stream, tmp.getAcceptRewardId());
        Serializer.SaveInt(Stream, tmp.getId());
        Serializer.SaveString(Stream, tmp.getName(), "utf-8");
        Serializer.SaveInt(Stream, tmp.getType());
        Serializer.SaveInt(Stream, tmp.getAmount());
        Serializer.SaveInt(Stream, this.turnTableMaterialReward.getRemainAmount());
        Serializer.SaveInt(Stream, tmp.getConsumedAmount());
        Serializer.SaveInt(Stream, tmp.getLimit());
        Serializer.SaveInt(Stream, tmp.getDiscount());
        Serializer.SaveInt(Stream, this.turnTableMaterialReward.getStatus());
    }
    public override void Load(BinaryReader Stream)
    {
        if (!bSubMessageFlag)
        {
            var wMsgNo = IPAddress.NetworkToHostOrder(Stream.ReadInt32());
            if (wMsgNo != nMsgID)
            {
                throw new RENVIVIAException("RES_TurnTableMaterialReward.Load() - Invalid message identifier");
            }
        }

        // The bean is attached before its setters run, so the wrapper holds the same bean that
        // receives the values read below.
        this.turnTableMaterialReward = new TurnTableMaterialReward();
        TurnTableMaterialRewardBean tmp = new TurnTableMaterialRewardBean();
        this.turnTableMaterialReward.setTurnTableMaterialRewardBean(tmp);

        tmp.setAcceptRewardId(Serializer.LoadInt(Stream));
        tmp.setId(Serializer.LoadInt(Stream));
        tmp.setName(Serializer.LoadString(Stream, "utf-8"));
        tmp.setType(Serializer.LoadInt(Stream));
        tmp.setAmount(Serializer.LoadInt(Stream));
        // This matches the sixth slot in Save: the int belongs to the wrapper, so it is set there
        // rather than on the bean.
        this.turnTableMaterialReward.setRemainAmount(Serializer.LoadInt(Stream));
        tmp.setConsumedAmount(Serializer.LoadInt(Stream));
        tmp.setLimit(Serializer.LoadInt(Stream));
        tmp.setDiscount(Serializer.LoadInt(Stream));
        this.turnTableMaterialReward.setStatus(Serializer.LoadInt(Stream));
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
