/*
 * Holds the reply to a version check, ID 10651: an int error code, a one-byte OS type, and the
 * minimum and maximum version strings. Save writes an optional ID header and then these four
 * fields in a fixed order, and Load reads them back in that same order. GetLength sums their sizes
 * so callers can size a buffer before saving.
 */
using System.IO;


public class RES_CheckVersion : RENVIVIA.IMessage
{
    public const int nMsgID = 10651;

    private bool bSubMessageFlag = false;
    public int nErrCode;
    public byte osType;
    public string minVersion;
    public string maxVersion;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

        nLength += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        nLength += RENVIVIA.Translator.Serializer.GetByteLength(osType);
        // Both version strings use the "utf-8" overloads in GetLength, Save and Load. All three
        // must pass the same encoding, so that the counted size and the bytes read match what was
        // written.
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(minVersion, "utf-8");
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(maxVersion, "utf-8");

        return nLength;
    }

    public override void Save(BinaryWriter saveStream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(saveStream, nMsgID);

        RENVIVIA.Translator.Serializer.SaveInt(saveStream, nErrCode);
        RENVIVIA.Translator.Serializer.SaveByte(saveStream, osType);
        RENVIVIA.Translator.Serializer.SaveString(saveStream, minVersion, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(saveStream, maxVersion, "utf-8");
    }

    public override void Load(BinaryReader loadStream)
    {
        if (!bSubMessageFlag)
        {
            int nID = RENVIVIA.Translator.Serializer.LoadInt(loadStream);
            // The header is checked before any field is read, so a wrong ID leaves every field
            // untouched.
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_CheckVersion.Load() - Invalid message identifier");
        }

        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(loadStream);
        osType = RENVIVIA.Translator.Serializer.LoadByte(loadStream);
        minVersion = RENVIVIA.Translator.Serializer.LoadString(loadStream, "utf-8");
        maxVersion = RENVIVIA.Translator.Serializer.LoadString(loadStream, "utf-8");
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
