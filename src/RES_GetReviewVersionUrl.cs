/*
 * Reply ID 10661 carries a URL, a status byte and, only when that byte is nonzero, a second URL
 * written with the "utf-8" overloads. The status byte gates forceUrl the same way in GetLength,
 * Save and Load, so the three stay in step: a zero status puts no forceUrl bytes on the wire.
 */
using System.IO;


public class RES_GetReviewVersionUrl : RENVIVIA.IMessage
{
    public const int nMsgID = 10661;

    private bool bSubMessageFlag = false;
    public string url;
    public byte vsrsionStatus;
    public string forceUrl;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

        nLength += RENVIVIA.Translator.Serializer.GetStringLength(url);
        nLength += RENVIVIA.Translator.Serializer.GetByteLength(vsrsionStatus);
        // Example: with status 0 the body is just the url and one status byte. With status 1, the
        // forceUrl string follows the byte.
        if (vsrsionStatus != 0)
            nLength += RENVIVIA.Translator.Serializer.GetStringLength(forceUrl, "utf-8");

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
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_GetReviewVersionUrl.Load() - Invalid message identifier");
        }

        url = RENVIVIA.Translator.Serializer.LoadString(LoadStream);
        vsrsionStatus = RENVIVIA.Translator.Serializer.LoadByte(LoadStream);
        // When the status is 0, forceUrl is not assigned, so on a reused instance it keeps
        // whatever value it held before.
        if (vsrsionStatus != 0)
            forceUrl = RENVIVIA.Translator.Serializer.LoadString(LoadStream, "utf-8");
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(stream, nMsgID);

        RENVIVIA.Translator.Serializer.SaveString(stream, url);
        RENVIVIA.Translator.Serializer.SaveByte(stream, vsrsionStatus);
        if (vsrsionStatus != 0)
            RENVIVIA.Translator.Serializer.SaveString(stream, forceUrl, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
