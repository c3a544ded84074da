/*
 * Builds the request for the sprint reward list, whose only field is a user number placed after
 * the optional message id header. Save writes the fields in the same order that Load reads them
 * back.
 */
using RENVIVIA.Translator;
using System.IO;

public sealed class REQ_SprintRewardList : RENVIVIA.IMessage
{
    // MessageId: 10510
    public const int nMsgID = 10510;
    /// <summary>
    /// When set, the id header is left out of the length, the write and the read, so the message
    /// can be embedded in another.
    /// </summary>
    private bool bSubMessageFlag;

    public long userNo;

    public REQ_SprintRewardList()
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
        return num;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The id is written big-endian, so 10510 (0x290E) goes out as 00 00 29 0E.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            var messageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Load throws here, before it reads userNo, when the stream holds another message.
            if (messageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_SprintRewardList.Load() - Invalid message identifier");
            }
        }

        this.userNo = Serializer.LoadLong(stream);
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
