/*
 * Sends one user number as a request message. Save writes an optional message identifier in
 * network byte order and then userNo through the shared Serializer. Load reads them back in that
 * order, and GetLength adds up the same two parts. The sub-message flag decides whether the
 * identifier is written, counted and expected.
 */
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class REQ_LineFriendsRelationReward : RENVIVIA.IMessage
{
    public const int nMsgID = 253187402;
    private bool bSubMessageFlag;

    public long userNo;

    public REQ_LineFriendsRelationReward()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 253187402;
    }

    public override int GetLength()
    {
        int length = 0;
        // A sub-message carries no identifier, so with the flag set the length is just the userNo
        // part.
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(253187402);
        }

        length += RENVIVIA.Translator.Serializer.GetLongLength(this.userNo);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(253187402));
        }

        RENVIVIA.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The stream must start with this class's own identifier. Any other value throws, so a
            // different message cannot be loaded into this one by mistake.
            if (nMsgId != 253187402)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_LineFriendsRelationReward.Load() - Invalid message identifier");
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
