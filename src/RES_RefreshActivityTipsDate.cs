/*
 * Builds and parses the response with message ID 10731, which has no body, so the whole message is
 * the int ID header. When the sub-message flag is true, GetLength returns 0, Save writes nothing
 * and Load reads nothing, so the message takes up no bytes at all.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public class RES_RefreshActivityTipsDate : IMessage
{
    public const int nMsgID = 10731;
    private bool bSubMessageFlag;

    public RES_RefreshActivityTipsDate()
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
        return nMsgLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
    }

    public override void Load(BinaryReader Stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgID = Serializer.LoadInt(Stream);
            // Load only checks the header: a wrong ID throws, and a correct one leaves nothing
            // more to read.
            if(nMsgID != RES_RefreshActivityTipsDate.nMsgID)
            {
                throw new RENVIVIAException("RES_RefreshActivityTipsDate.Load() - Invalid message identifier");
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
