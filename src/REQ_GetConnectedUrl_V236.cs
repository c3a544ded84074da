/*
 * Builds and parses a request message with message ID 10700 that carries one UTF-8 version string,
 * in the same layout as the request with ID 10450. Because the two bodies are identical, only the
 * leading ID header tells them apart. With the sub-message flag set, that header is neither
 * counted, written nor read.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_GetConnectedUrl_V236 : IMessage
{
    public const int nMsgID = 10700; 
    private bool bSubMessageFlag;
    public string version;


    public REQ_GetConnectedUrl_V236()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nMsgLen = 0;
        if (!this.bSubMessageFlag)
        {
            nMsgLen += Serializer.GetIntLength(nMsgID);
        }
        nMsgLen += Serializer.GetStringLength(this.version, "utf-8");
        return nMsgLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveString(stream, this.version, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // Reads the header as a big-endian int and throws when it is not 10700, so a stream
            // positioned at a different message fails before the version is read.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != REQ_GetConnectedUrl_V236.nMsgID)
            {
                throw new RENVIVIAException("REQ_GetConnectedUrl_V236.Load() - Invalid message identifier");
            }
        }
        version = Serializer.LoadString(stream, "utf-8");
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
