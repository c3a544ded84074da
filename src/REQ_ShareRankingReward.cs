/*
 * Serializes a request carrying a 64-bit user number and a one-byte share message type, behind a
 * 4-byte big-endian message ID unless the sub-message flag is set. The same flag drives GetLength,
 * Save and Load, so writer and reader must set it the same way beforehand. Load expects userNo
 * before shareMsgType, exactly as Save emits them.
 */
using System;
using System.Net;
using System.IO;
using UnityEngine;
using RENVIVIA;

public sealed class REQ_ShareRankingReward : IMessage
{
    public const int nMsgID = 198090282;
    private bool bSubMessageFlag;
    public Int64 userNo;
    public byte shareMsgType;
    
    /*Init REQ_ShareRankingReward*/
    public REQ_ShareRankingReward()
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
            // Header length is added only on the branch where Save writes the header, keeping the
            // two in step.
            len += Translator.Serializer.GetIntLength((int)nMsgID); 
        }
        len += Translator.Serializer.GetLongLength(userNo);
        len += Translator.Serializer.GetByteLength(shareMsgType);
        
        return len;
    }
    
    /*Save message data*/
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        }
        Translator.Serializer.SaveLong(stream, userNo);
        Translator.Serializer.SaveByte(stream, shareMsgType);
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The ID is converted back from network order before the comparison, since Save wrote
            // it big-endian.
            if (nLoadMsgID != nMsgID)
            {
                throw new RENVIVIAException("REQ_ShareRankingReward.Load() - Invalid message identifier");
            }
        }
        
        // Reached only once the header check has passed, or when no header is expected.
        userNo = Translator.Serializer.LoadLong(stream);
        shareMsgType = Translator.Serializer.LoadByte(stream);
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
