/*
 * Builds and parses a request message that carries one UTF-8 version string and is identified by
 * message ID 10450. GetLength, Save and Load all follow the same layout: an optional big-endian
 * message ID header, then the string. The header is present only while the sub-message flag is
 * false, so the writer and the reader must set the flag the same way.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_GetConnectedUrl : IMessage
{
    public const int nMsgID = 10450; 
    private bool bSubMessageFlag;
    public string version;


    public REQ_GetConnectedUrl()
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
            // HostToNetworkOrder puts the ID into big-endian byte order, and Load undoes this with
            // NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveString(stream, this.version, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != REQ_GetConnectedUrl.nMsgID)
            {
                throw new RENVIVIAException("REQ_GetConnectedUrl.Load() - Invalid message identifier");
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
