/*
 * Builds the request for one page of the coin-consumption ranking: a user number and a page index,
 * after an optional message id header. GetLength, Save and Load walk the same fields in the same
 * order, so the size, the writer and the reader stay aligned.
 */
using RENVIVIA.Translator;
using System.IO;

public sealed class REQ_GetConsumeCoinRankList : RENVIVIA.IMessage
{
    // MessageId: 10500
    public const int nMsgID = 10500;
    /// <summary>
    /// When true, the message sits inside another one and has no id header; GetLength, Save and
    /// Load all test this flag, so one value must hold across them.
    /// </summary>
    private bool bSubMessageFlag;

    public long userNo;

    public short currPage;

    public REQ_GetConsumeCoinRankList()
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

        num += Serializer.GetLongLength(this.userNo);
        num += Serializer.GetShortLength(this.currPage);
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The id is swapped to network byte order before the 4-byte write, so 10500 (0x2904)
            // goes out as 00 00 29 04.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveShort(stream, this.currPage);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            var messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A different id means the bytes belong to another message, so Load stops before it
            // reads any field.
            if (messageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_GetConsumeCoinRankList.Load() - Invalid message identifier");
            }
        }

        this.userNo = Serializer.LoadLong(stream);
        this.currPage = Serializer.LoadShort(stream);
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
