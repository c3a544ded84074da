/*
 * Reply ID 10681 holds an int error code and a single string, fids. GetLength, Save and Load each
 * handle the optional ID header, then the int, then the string, in that order.
 */
using System.IO;


public class RES_SendAddAllFriend : RENVIVIA.IMessage
{
    public const int nMsgID = 10681;

    private bool bSubMessageFlag = false;
    public int nErrCode;
    public string fids;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

        nLength += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        // fids uses the string overload without an encoding argument, unlike the "utf-8" fields in
        // other replies. Both ends must keep using that same overload.
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(fids);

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
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_SendAddAllFriend.Load() - Invalid message identifier");
        }

        // The error code is read before fids because Save writes it first.
        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
        fids = RENVIVIA.Translator.Serializer.LoadString(LoadStream);
    }

    public override void Save(BinaryWriter saveStream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(saveStream, nMsgID);

        RENVIVIA.Translator.Serializer.SaveInt(saveStream, nErrCode);
        RENVIVIA.Translator.Serializer.SaveString(saveStream, fids);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
