/*
 * Builds and parses a request with message ID 10720 whose body is one long user number. GetLength,
 * Save and Load walk the same two fields in the same order: first the int ID header, present only
 * while the sub-message flag is false, then the long.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public class REQ_V236_ActivityInfo : IMessage
{
    public const int nMsgID = 10720;
    private bool bSubMessageFlag;
    public long nUserNo;

    public REQ_V236_ActivityInfo()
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
        nMsgLen += Serializer.GetLongLength(nUserNo);
        return nMsgLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveLong(stream, nUserNo);
    }

    public override void Load(BinaryReader Stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgID = Serializer.LoadInt(Stream);
            // A mismatched header throws before the user number is read, so nUserNo keeps its
            // previous value.
            if(nMsgID != REQ_V236_ActivityInfo.nMsgID)
            {
                throw new RENVIVIAException("REQ_V236_ActivityInfo.Load() - Invalid message identifier");
            }
        }
        this.nUserNo = Serializer.LoadLong(Stream);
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
