/*
 * Carries one row of the master ranking: rank, ranking value, account, nickname, avatar and a
 * short count of first places. RES_GetMasterRankList stores these rows in lst and moves them with
 * Serializer.SaveMessage and LoadMessage. The three serialization methods follow one field order,
 * and a change to one needs the same change in the other two.
 */
using RENVIVIA.Translator;
using System.IO;

public sealed class RES_MasterRankListData : RENVIVIA.IMessage
{
    // MessageId: 10502
    public const int nMsgID = 10502;
    /// <summary>
    /// When set, no id header is counted, written or expected for this row.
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

    /// <summary>
    /// 所获第一记录
    /// </summary>
    public short firstCount;

    public RES_MasterRankListData()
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

        // Each term mirrors one Save call; a field left out here makes the reported size smaller
        // than the bytes Save writes.
        num += Serializer.GetIntLength(this.rank);
        num += Serializer.GetLongLength(this.number);
        num += Serializer.GetStringLength(this.mid);
        num += Serializer.GetStringLength(this.name, "utf-8");
        num += Serializer.GetStringLength(this.iconUrl, "utf-8");
        num += Serializer.GetShortLength(this.firstCount);
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The wire order is rank, number, mid, name, iconUrl, firstCount, and Load reads it in the
        // same order.
        Serializer.SaveInt(stream, this.rank);
        Serializer.SaveLong(stream, this.number);
        Serializer.SaveString(stream, this.mid);
        Serializer.SaveString(stream, this.name, "utf-8");
        Serializer.SaveString(stream, this.iconUrl, "utf-8");
        Serializer.SaveShort(stream, this.firstCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // Only read when the row stands alone; a mismatched id throws RENVIVIAException instead of
            // misreading fields.
            var messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_MasterRankListData.Load() - Invalid message identifier");
            }
        }

        this.rank = Serializer.LoadInt(stream);
        this.number = Serializer.LoadLong(stream);
        this.mid = Serializer.LoadString(stream);
        this.name = Serializer.LoadString(stream, "utf-8");
        this.iconUrl = Serializer.LoadString(stream, "utf-8");
        // A short, so it reads two bytes less than the int consumeNum in the coin ranking row at
        // the same position.
        this.firstCount = Serializer.LoadShort(stream);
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
