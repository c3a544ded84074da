/*
 * Wraps one long user number in request ID 10680. It handles the header, length and body like the
 * other request messages, with a long in place of a string.
 */
using System.IO;


public class REQ_SendAddAllFriend : RENVIVIA.IMessage
{
    public const int nMsgID = 10680;

    private bool bSubMessageFlag = false;
    public long nUserNo;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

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
            // A mismatched header stops the read with a RENVIVIAException before nUserNo is
            // assigned, so the field keeps its earlier value.
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_SendAddFriend.Load() - Invalid message identifier");
        }

        nUserNo = RENVIVIA.Translator.Serializer.LoadLong(LoadStream);
    }

    public override void Save(BinaryWriter saveStream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(saveStream, nMsgID);

        // The field order here has to match Load exactly, since the stream carries no field
        // markers.
        RENVIVIA.Translator.Serializer.SaveLong(saveStream, nUserNo);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
