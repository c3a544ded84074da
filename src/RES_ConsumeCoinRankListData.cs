/*
 * Carries one row of the coin-consumption ranking: rank, ranking value, account, nickname, avatar
 * and coin spent. RES_GetConsumeCoinRankList holds these rows in its lst field and reads them with
 * Serializer.LoadMessage. GetLength, Save and Load walk the six fields in one fixed order, so
 * adding or moving a field means changing all three in step.
 */
using RENVIVIA.Translator;
using System.IO;

public sealed class RES_ConsumeCoinRankListData : RENVIVIA.IMessage
{
    // MessageId: 10502
    public const int nMsgID = 10502;
    /// <summary>
    /// Off by default, so a row built alone writes and expects the 10502 header; when set, the row
    /// has no header of its own.
    /// </summary>
    private bool bSubMessageFlag;

    // 排名
    public int rank;

    // 排名数值
    // 排名数值，对应相关的排名信息
    public long number;

    // 玩家账号
    public string mid;

    // 玩家昵称
    public string name;

    // 玩家头像
    public string iconUrl;

    // Coin消费数值	
    public int consumeNum;

    public RES_ConsumeCoinRankListData()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += Serializer.GetIntLength(nMsgID);
        }

        // The sum must match what Save writes byte for byte, so each field here mirrors one Save
        // call in the same order.
        num += Serializer.GetIntLength(this.rank);
        num += Serializer.GetLongLength(this.number);
        // mid is measured, written and read without the "utf-8" argument that name and iconUrl
        // pass, so each string must use the same call form in all three methods.
        num += Serializer.GetStringLength(this.mid);
        num += Serializer.GetStringLength(this.name, "utf-8");
        num += Serializer.GetStringLength(this.iconUrl, "utf-8");
        num += Serializer.GetIntLength(this.consumeNum);
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The field order here is the wire layout; Load reads the fields in exactly this order.
        Serializer.SaveInt(stream, this.rank);
        Serializer.SaveLong(stream, this.number);
        Serializer.SaveString(stream, this.mid);
        Serializer.SaveString(stream, this.name, "utf-8");
        Serializer.SaveString(stream, this.iconUrl, "utf-8");
        Serializer.SaveInt(stream, this.consumeNum);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // Throws RENVIVIAException if a standalone row does not start with id 10502.
            var messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_ConsumeCoinRankListData.Load() - Invalid message identifier");
            }
        }

        // Fields are read in the order Save wrote them; if they are out of order, every later
        // value is read from the wrong offset.
        this.rank = Serializer.LoadInt(stream);
        this.number = Serializer.LoadLong(stream);
        this.mid = Serializer.LoadString(stream);
        this.name = Serializer.LoadString(stream, "utf-8");
        this.iconUrl = Serializer.LoadString(stream, "utf-8");
        this.consumeNum = Serializer.LoadInt(stream);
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
