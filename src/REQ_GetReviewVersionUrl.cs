/*
 * Carries one version string as request message 10660. GetLength, Save and Load walk the same
 * fields in the same order, so a buffer sized by GetLength fits what Save writes, and Load reads
 * it back.
 */
using System.IO;


public class REQ_GetReviewVersionUrl : RENVIVIA.IMessage
{
    public const int nMsgID = 10660;

    private bool bSubMessageFlag = false;
    public string version;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        // The ID header is counted only for a top-level message. SetSubMessageFlag(true) drops the
        // header here and in Save and Load alike, so the flag decides the layout on both ends.
        if (!bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

        nLength += RENVIVIA.Translator.Serializer.GetStringLength(version);

        return nLength;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override void Load(BinaryReader Stream)
    {
        if (!bSubMessageFlag)
        {
            int nID = RENVIVIA.Translator.Serializer.LoadInt(Stream);
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_GetReviewVersionUrl.Load() - Invalid message identifier");
        }

        version = RENVIVIA.Translator.Serializer.LoadString(Stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(stream, nMsgID);

        RENVIVIA.Translator.Serializer.SaveString(stream, version);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
