/*
 * Builds and parses a request with message ID 11010 whose body is a single int activity ID. The
 * header and the body are written with Serializer.SaveInt and read back with Serializer.LoadInt,
 * so both ends must pair this class's Save and Load. While the sub-message flag is true,
 * GetLength, Save and Load all skip the header.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public class REQ_ReceiveActivity : IMessage
{
    public const int nMsgID = 11010;
    private bool bSubMessageFlag;
    public int iActivityID;

    public REQ_ReceiveActivity()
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
        nMsgLen += Serializer.GetIntLength(iActivityID);
        return nMsgLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveInt(stream, iActivityID);
    }

    public override void Load(BinaryReader Stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgID = Serializer.LoadInt(Stream);
            if(nMsgID != REQ_ReceiveActivity.nMsgID)
            {
                throw new RENVIVIAException("REQ_RefreshActivityTipsDate.Load() - Invalid message identifier");
            }
        }
        // The activity ID is read last, after any header check, from the same position where Save
        // writes it.
        this.iActivityID = Serializer.LoadInt(Stream);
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
