/*
 * Serializes a request holding a single rank type byte, preceded by a 4-byte big-endian message ID
 * unless the sub-message flag is set. GetLength, Save and Load all test that flag, so it has to be
 * set before they run and must agree between writer and reader.
 */
using System.Net;
using System.IO;
using UnityEngine;
using RENVIVIA;

public sealed class REQ_GetInitRankList : IMessage
{
    public const int nMsgID = 11131;
    private bool bSubMessageFlag;
    public byte rankType;
    
    /*Init REQ_GetInitRankList*/
    public REQ_GetInitRankList()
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
            // Counts the ID header only when Save will write it, so the reported length equals the
            // bytes actually written.
            len += Translator.Serializer.GetIntLength((int)nMsgID); 
        }
        len += Translator.Serializer.GetByteLength(rankType);
        
        return len;
    }
    
    /*Save message data*/
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // For example the ID 11131 is 0x2B7B, so the header goes out as the bytes 00 00 2B 7B.
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        }
        Translator.Serializer.SaveByte(stream, rankType);
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nLoadMsgID != nMsgID)
            {
                // Thrown before rankType is read, so a rejected stream leaves the field at its
                // previous value.
                throw new RENVIVIAException("REQ_GetInitRankList.Load() - Invalid message identifier");
            }
        }
        
        rankType = Translator.Serializer.LoadByte(stream);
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
