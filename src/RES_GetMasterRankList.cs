/*
 * Builds the master ranking response: details of the first-place player, including how many first
 * places they hold, the caller's rank, paging values and a list of RES_MasterRankListData rows.
 * Save writes the scalars, then lstCount, then each row through Serializer.SaveMessage; Load reads
 * them back in the same order and creates lstCount rows. GetLength sums the same fields so the
 * size matches what Save writes.
 */
using RENVIVIA.Translator;
using System.Collections.Generic;
using System.IO;

public sealed class RES_GetMasterRankList : RENVIVIA.IMessage
{
    // MessageId: 10491
    public const int nMsgID = 10491;
    /// <summary>
    /// Controls whether the 10491 id header is present; all three serialization methods check it,
    /// so it must be set before any of them is called.
    /// </summary>
    private bool bSubMessageFlag;

    public long firstPlayerID;

    public string firstPlayerMid;

    public string firstPlayerName;

    public string firstPlayerHeadIcon;

    /// <summary>
    /// Stored as a short here and as short firstCount in each row, so the count for the first-place
    /// player and the counts in the rows are encoded the same way.
    /// </summary>
    public short firstPlayerFirstRankCount;

    public int myRank;

    public short maxPage;

    public short currPage;

    /// <summary>
    /// At most 255 rows. Load trusts this value alone to decide how many rows to read, so it must
    /// equal lst.Count when Save runs.
    /// </summary>
    public byte lstCount;

    public List<RES_MasterRankListData> lst;

    public RES_GetMasterRankList()
    {
        this.lst = new List<RES_MasterRankListData>();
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
        num += Serializer.GetShortLength(this.firstPlayerFirstRankCount);
        num += Serializer.GetIntLength(this.myRank);
        num += Serializer.GetShortLength(this.maxPage);
        num += Serializer.GetShortLength(this.currPage);
        num += Serializer.GetByteLength(this.lstCount);
        // The loop runs over lst.Count rather than lstCount, so the length reflects the rows that
        // Save will actually write.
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
            // 10491 is 0x28FB, so the header bytes are 00 00 28 FB.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.firstPlayerID);
        Serializer.SaveString(stream, this.firstPlayerMid);
        Serializer.SaveString(stream, this.firstPlayerName, "utf-8");
        Serializer.SaveString(stream, this.firstPlayerHeadIcon, "utf-8");
        Serializer.SaveShort(stream, this.firstPlayerFirstRankCount);
        Serializer.SaveInt(stream, this.myRank);
        Serializer.SaveShort(stream, this.maxPage);
        Serializer.SaveShort(stream, this.currPage);
        Serializer.SaveByte(stream, this.lstCount);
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
                throw new RENVIVIA.RENVIVIAException("RES_GetMasterRankList.Load() - Invalid message identifier");
            }
        }

        this.firstPlayerID = Serializer.LoadLong(stream);
        this.firstPlayerMid = Serializer.LoadString(stream);
        this.firstPlayerName = Serializer.LoadString(stream, "utf-8");
        this.firstPlayerHeadIcon = Serializer.LoadString(stream, "utf-8");
        this.firstPlayerFirstRankCount = Serializer.LoadShort(stream);
        this.myRank = Serializer.LoadInt(stream);
        this.maxPage = Serializer.LoadShort(stream);
        this.currPage = Serializer.LoadShort(stream);
        this.lstCount = Serializer.LoadByte(stream);
        // Each row is created fresh and then filled by Serializer.LoadMessage; with lstCount 0,
        // the loop is skipped and lst stays as it was.
        for (int i = 0; i < this.lstCount; i++)
        {
            RES_MasterRankListData aRES_MasterRankListData = new RES_MasterRankListData();
            Serializer.LoadMessage(stream, aRES_MasterRankListData);
            this.lst.Add(aRES_MasterRankListData);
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
