/*
 * Sends one user number as a request message, in a layout shared by GetLength, Save and Load: an
 * optional message identifier followed by userNo. SetSubMessageFlag must be called before those
 * three when the message is embedded in another. With the flag set, the identifier is skipped on
 * both sides and only userNo travels.
 */
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class REQ_HeartConsumeAchievement : RENVIVIA.IMessage
{
    public const int nMsgID = 146490730;
    private bool bSubMessageFlag;

    public long userNo;

    public REQ_HeartConsumeAchievement()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 146490730;
    }

    public override int GetLength()
    {
        int length = 0;
        // Only the identifier depends on the flag; userNo is counted either way, so an embedded
        // copy costs just the userNo length.
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(146490730);
        }

        length += RENVIVIA.Translator.Serializer.GetLongLength(this.userNo);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(146490730));
        }

        RENVIVIA.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The identifier is read and checked first. A wrong value throws before userNo is
            // touched, leaving the old userNo in place.
            if (nMsgId != 146490730)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_HeartConsumeAchievement.Load() - Invalid message identifier");
            }
        }

        this.userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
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
