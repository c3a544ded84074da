/*
 * Sends one version string under request ID 10810. GetLength sizes the output, Save writes an
 * optional ID header and then the string, and Load reads them back in that order.
 */
using System.IO;


public class REQ_GetVersionStatus : RENVIVIA.IMessage
{
    public const int nMsgID = 10810;

    private bool bSubMessageFlag = false;
    public string version;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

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
            // Load reads the header only when the sub-message flag is clear. The flag must
            // therefore be set the same way before Load as it was before Save.
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("REQ_GetVersionStatus.Load() - Invalid message identifier");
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
