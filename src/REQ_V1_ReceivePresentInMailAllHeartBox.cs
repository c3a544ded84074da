/*
 * Request ID 10920 holds only a long user number. GetLength, Save and Load each handle an optional
 * int ID header and then that long, so the flag set by SetSubMessageFlag decides whether the
 * header is present on both ends.
 */
using System.IO;

public class REQ_V1_ReceivePresentInMailAllHeartBox : RENVIVIA.IMessage
{
    public const int nMsgID = 10920;

    private bool bSubMessageFlag = false;
    public long nUserNo; // 用户id

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        // As a top-level message the length is GetIntLength(nMsgID) plus GetLongLength(nUserNo).
        // As a sub-message, only the long is counted.
        if (!bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

        nLength += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);

        return nLength;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override void Load(BinaryReader LoadStream)
    {
        if (!bSubMessageFlag)
        {
            int nID = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_V1_ReceivePresentInMailAllHeartBox.Load() - Invalid message identifier");
        }
        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(LoadStream);
    }

    public override void Save(BinaryWriter SaveStream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nMsgID);
        RENVIVIA.Translator.Serializer.SaveLong(SaveStream, nUserNo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
