/*
 * Builds and parses the response with message ID 11011, whose body is a single int error code.
 * GetLength, Save and Load handle the optional int header first, then the error code. The header
 * takes part only while the sub-message flag is false, and both sides must agree on that flag, or
 * the reader consumes the error code as a header.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public class RES_ReceiveActivity : IMessage
{
    public const int nMsgID = 11011;
    private bool bSubMessageFlag;
    public int iErrorCode;

    public RES_ReceiveActivity()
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
        nMsgLen += Serializer.GetIntLength(iErrorCode);
        return nMsgLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveInt(stream, this.iErrorCode);
    }

    public override void Load(BinaryReader Stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgID = Serializer.LoadInt(Stream);
            if(nMsgID != RES_ReceiveActivity.nMsgID)
            {
                throw new RENVIVIAException("RES_RefreshActivityTipsDate.Load() - Invalid message identifier");
            }
        }
        // The error code is taken from the stream as it is, and this class does not interpret its
        // value.
        this.iErrorCode = Serializer.LoadInt(Stream);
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
