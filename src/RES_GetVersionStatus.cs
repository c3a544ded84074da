/*
 * Reply ID 10811 has a body of a status byte followed, only when that byte is nonzero, by an
 * update URL in "utf-8". GetLength, Save and Load all apply the same nonzero test, so a status of
 * 0 gives a body holding only the status byte.
 */
using System.IO;


public class RES_GetVersionStatus : RENVIVIA.IMessage
{
    public const int nMsgID = 10811;

    private bool bSubMessageFlag = false;
    public byte versionStatus;
    public string versionUpdateUrl;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

        nLength += RENVIVIA.Translator.Serializer.GetByteLength(versionStatus);
        // The URL is counted only when it will be written. Leaving it out of the count for status
        // 0 keeps GetLength equal to what Save emits.
        if (versionStatus != 0)
            nLength += RENVIVIA.Translator.Serializer.GetStringLength(versionUpdateUrl, "utf-8");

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
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_GetVersionStatus.Load() - Invalid message identifier");
        }

        versionStatus = RENVIVIA.Translator.Serializer.LoadByte(LoadStream);
        // With status 0, Load leaves versionUpdateUrl as it was, so check the status before
        // reading the URL.
        if (versionStatus != 0)
            versionUpdateUrl = RENVIVIA.Translator.Serializer.LoadString(LoadStream, "utf-8");
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(stream, nMsgID);

        RENVIVIA.Translator.Serializer.SaveByte(stream, versionStatus);
        if (versionStatus != 0)
            RENVIVIA.Translator.Serializer.SaveString(stream, versionUpdateUrl, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
