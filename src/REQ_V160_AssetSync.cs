/*
 * Sends one user number as a request message. GetLength, Save and Load follow one order: an
 * optional identifier, then userNo. Because all three read the same sub-message flag, set it
 * before measuring or serializing, and set it the same way on the reading side.
 */
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class REQ_V160_AssetSync : RENVIVIA.IMessage
{
    public const int nMsgID = 50277850;
    private bool bSubMessageFlag;

    public long userNo;

    public REQ_V160_AssetSync()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 50277850;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(50277850);
        }

        length += RENVIVIA.Translator.Serializer.GetLongLength(this.userNo);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            // HostToNetworkOrder puts the identifier in network byte order, and Load reverses it
            // with NetworkToHostOrder before comparing.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(50277850));
        }

        RENVIVIA.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // On a mismatch the exception is thrown before userNo is assigned.
            if (nMsgId != 50277850)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_V160_AssetSync.Load() - Invalid message identifier");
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
