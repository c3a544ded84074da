/*
 * Defines a request message with no payload: when sent on its own, its whole body is the message
 * ID, written as a four-byte big-endian int through IPAddress.HostToNetworkOrder. Load only reads
 * that ID back and checks it. GetLength, Save and Load all read the same sub-message flag, and
 * when it is set they all skip the ID.
 */
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;
using System.IO;
using System.Net;

public sealed class REQ_LineGame3rdAnniversaryPopupInfo : IMessage
{
    public const int nMsgID = 207083386;
    private bool bSubMessageFlag;

    public REQ_LineGame3rdAnniversaryPopupInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

    }

    public override void Load(BinaryReader stream)
    {
        int nMessageID;

        if (!this.bSubMessageFlag)
        {
            nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched ID throws before anything else is read, so a stream holding a different
            // message type is rejected here.
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIAException("REQ_LineGame3rdAnniversaryPopupInfo.Load() - Invalid message identifier");
            }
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
