/*
 * Builds the coin-consumption ranking response: details of the first-place player, the caller's
 * own rank, paging values and a list of RES_ConsumeCoinRankListData rows. Save writes the scalar
 * fields, then lstCount, then each row through Serializer.SaveMessage; Load reads the same scalars
 * and then reads lstCount rows back through Serializer.LoadMessage. The count written on the wire
 * and the rows actually sent come from two separate fields, so they must agree.
 */
using RENVIVIA.Translator;
using System.Collections.Generic;
using System.IO;

public sealed class RES_GetConsumeCoinRankList : RENVIVIA.IMessage
{
    // MessageId: 10501
    public const int nMsgID = 10501;
    /// <summary>
    /// When set, the 10501 id header is left out of GetLength, Save and Load, so the response can
    /// be embedded in another message.
    /// </summary>
    private bool bSubMessageFlag;

    public long firstPlayerID;

    public string firstPlayerMid;

    public string firstPlayerName;

    public string firstPlayerHeadIcon;

    public int firstPlayerConsumeNum;

    public int myRank;

    public short maxPage;

    public short currPage;

    /// <summary>
    /// The row count that goes on the wire, at most 255 because it is a byte. Save writes every
    /// item in lst, but Load reads only lstCount rows, so lstCount must equal lst.Count or the
    /// reader stops early or runs into the following bytes.
    /// </summary>
    public byte lstCount;

    /// <summary>
    /// Created empty by the constructor so that Load can append to it directly.
    /// </summary>
    public List<RES_ConsumeCoinRankListData> lst;

    public RES_GetConsumeCoinRankList()
    {
        this.lst = new List<RES_ConsumeCoinRankListData>();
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

        num += Serializer.GetLongLength(this.firstPlayerID);
        num += Serializer.GetStringLength(this.firstPlayerMid);
        num += Serializer.GetStringLength(this.firstPlayerName, "utf-8");
        num += Serializer.GetStringLength(this.firstPlayerHeadIcon, "utf-8");
        num += Serializer.GetIntLength(this.firstPlayerConsumeNum);
        num += Serializer.GetIntLength(this.myRank);
        num += Serializer.GetShortLength(this.maxPage);
        num += Serializer.GetShortLength(this.currPage);
        num += Serializer.GetByteLength(this.lstCount);
        // Rows are sized from lst itself, not from lstCount, which matches what Save writes.
        for (int i = 0; i < this.lst.Count; i++)
        {
            num += Serializer.GetMessageLength(this.lst[i]);
        }

        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.firstPlayerID);
        Serializer.SaveString(stream, this.firstPlayerMid);
        Serializer.SaveString(stream, this.firstPlayerName, "utf-8");
        Serializer.SaveString(stream, this.firstPlayerHeadIcon, "utf-8");
        Serializer.SaveInt(stream, this.firstPlayerConsumeNum);
        Serializer.SaveInt(stream, this.myRank);
        Serializer.SaveShort(stream, this.maxPage);
        Serializer.SaveShort(stream, this.currPage);
        Serializer.SaveByte(stream, this.lstCount);
        // Every row in lst is written after the count; with lstCount 3 and five rows, Load would
        // read three rows and leave two unread in the stream.
        foreach (RENVIVIA.IMessage item in this.lst)
        {
            Serializer.SaveMessage(stream, item);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            var messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_GetConsumeCoinRankList.Load() - Invalid message identifier");
            }
        }

        this.firstPlayerID = Serializer.LoadLong(stream);
        this.firstPlayerMid = Serializer.LoadString(stream);
        this.firstPlayerName = Serializer.LoadString(stream, "utf-8");
        this.firstPlayerHeadIcon = Serializer.LoadString(stream, "utf-8");
        this.firstPlayerConsumeNum = Serializer.LoadInt(stream);
        this.myRank = Serializer.LoadInt(stream);
        this.maxPage = Serializer.LoadShort(stream);
        this.currPage = Serializer.LoadShort(stream);
        this.lstCount = Serializer.LoadByte(stream);
        // Rows are added to the existing lst without clearing it, so calling Load again on the
        // same instance puts the new rows after the old ones.
        for (int i = 0; i < this.lstCount; i++)
        {
            RES_ConsumeCoinRankListData aRES_ConsumeCoinRankListData = new RES_ConsumeCoinRankListData();
            Serializer.LoadMessage(stream, aRES_ConsumeCoinRankListData);
            this.lst.Add(aRES_ConsumeCoinRankListData);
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
