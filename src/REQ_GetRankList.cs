/*
 * Serializes a request made of a rank type byte followed by a short page number, with a 4-byte
 * message ID in front unless the instance is flagged as a sub-message. GetLength, Save and Load
 * share that flag and the field order rankType then curPage. Changing either in one method without
 * the others would put the reader out of step with the writer.
 */
using System.Net;
using System.IO;
using UnityEngine;
using RENVIVIA;

public sealed class REQ_GetRankList : IMessage
{
    public const int nMsgID = 11133;
    private bool bSubMessageFlag;
    public byte rankType;
    /// <summary>
    /// Stored as a signed short, so only page values from -32768 to 32767 can be sent.
    /// </summary>
    public short curPage;
    
    /*Init REQ_GetRankList*/
    public REQ_GetRankList()
    {
        bSubMessageFlag = false;
    }

    /*Get message ID*/
    public override int GetID()
    {
        return (int)nMsgID; 
    }

    /*Get message length*/
    public override int GetLength()
    {
        int len = 0;
        
        if (bSubMessageFlag == false)
        {
            len += Translator.Serializer.GetIntLength((int)nMsgID); 
        }
        len += Translator.Serializer.GetByteLength(rankType);
        len += Translator.Serializer.GetShortLength(curPage);
        
        return len;
    }
    
    /*Save message data*/
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // For example the ID 11133 is 0x2B7D, written as the bytes 00 00 2B 7D.
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        }
        Translator.Serializer.SaveByte(stream, rankType);
        Translator.Serializer.SaveShort(stream, curPage);
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched ID throws before rankType and curPage are read, leaving both at their
            // previous values.
            if (nLoadMsgID != nMsgID)
            {
                throw new RENVIVIAException("REQ_GetRankList.Load() - Invalid message identifier");
            }
        }
        
        rankType = Translator.Serializer.LoadByte(stream);
        curPage = Translator.Serializer.LoadShort(stream);
    }
    
    /*Set submessage flag*/
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    
    /*Get submessage flag*/
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
