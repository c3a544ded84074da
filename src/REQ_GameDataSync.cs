/*
 * Sends one user number as a request message. GetLength, Save and Load share one layout: an
 * optional message identifier, then userNo. Change them together. The sub-message flag decides
 * whether the identifier is present. Writer and reader need the same setting, or the reader
 * consumes the wrong bytes.
 */
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class REQ_GameDataSync : RENVIVIA.IMessage
{
    public const int nMsgID = 224382026;
    /// <summary>
    /// False by default, so a standalone message carries its identifier. True drops the identifier
    /// from the length, the output and the input alike.
    /// </summary>
    private bool bSubMessageFlag;

    public long userNo;

    public REQ_GameDataSync()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 224382026;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(224382026);
        }

        length += RENVIVIA.Translator.Serializer.GetLongLength(this.userNo);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(224382026));
        }

        RENVIVIA.Translator.Serializer.SaveLong(stream, this.userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before userNo is read, so userNo keeps whatever value it held
            // before this call.
            if (nMsgId != 224382026)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_GameDataSync.Load() - Invalid message identifier");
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
