/*
 * Reply ID 10921 holds an int error code and a list of MailRewardData entries. The list goes on
 * the wire as a four-byte count in network byte order, followed by each entry written through
 * SaveMessage. Load reads the count and builds that many entries through LoadMessage. GetLength
 * adds the header, the error code, four bytes for the count and each entry's GetMessageLength.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;


public class RES_V1_ReceivePresentInMailAllHeartBox : RENVIVIA.IMessage
{
    public const int nMsgID = 10921;

    private bool bSubMessageFlag = false;
    public int nErrCode;
    public List<MailRewardData> listMailRewardData = new List<MailRewardData>();
    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag) nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
        // The 4 matches the Int32 count that Save writes directly with BinaryWriter.Write. For two
        // entries, the total is the header, the error code, 4, and the two entry lengths.
        nLength += 4;
        foreach (RENVIVIA.IMessage message in listMailRewardData)
        {
            nLength += RENVIVIA.Translator.Serializer.GetMessageLength(message);
        }
        return nLength;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    public override void Save(BinaryWriter SaveStream)
    {
        if (!bSubMessageFlag) RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nMsgID);

        RENVIVIA.Translator.Serializer.SaveInt(SaveStream, nErrCode);

        // HostToNetworkOrder puts the count in big-endian order, and Load's NetworkToHostOrder
        // reverses it, so both sides must keep this pair.
        SaveStream.Write(IPAddress.HostToNetworkOrder(listMailRewardData.Count));
        foreach (RENVIVIA.IMessage message in listMailRewardData)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(SaveStream, message);
        }
    }

    public override void Load(BinaryReader LoadStream)
    {
        if (!bSubMessageFlag)
        {
            int nID = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
            if (nID != nMsgID) throw new RENVIVIA.RENVIVIAException("RES_V1_ReceivePresentInMailAllHeartBox.Load() - Invalid message identifier");
        }

        nErrCode = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
        // Clearing first means a reused instance holds only the entries from the latest read. A
        // count of zero or less leaves the list empty.
        listMailRewardData.Clear();
        int count = IPAddress.NetworkToHostOrder(LoadStream.ReadInt32());
        for (int i = 0; i < count; i++)
        {
            MailRewardData _data = new MailRewardData();
            RENVIVIA.Translator.Serializer.LoadMessage(LoadStream, _data);
            listMailRewardData.Add(_data);
        }
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
}
