/*
 * Builds and parses a request carrying a user number, a ranking type byte and an unsigned offset.
 * Unless the instance is marked as a sub-message, a 4-byte message ID comes first. GetLength, Save
 * and Load all branch on the same private flag, so it must be set through SetSubMessageFlag before
 * any of them runs, and it must match on the writing and reading ends. The three fields follow in
 * one fixed order, which Load reads back exactly as Save wrote it.
 */
using System;
using System.Net;
using System.IO;
using UnityEngine;
using RENVIVIA;

public sealed class REQ_FriendRanking : IMessage
{
    public const int nMsgID = 17494266;
    /// <summary>
    /// When true, the ID header is left out of the length, the write and the read alike.
    /// </summary>
    private bool bSubMessageFlag;
    public Int64 nUserNo;
    public byte nRankingType;
    public UInt32 rankingOffset;
    
    /*Init REQ_FriendRanking*/
    public REQ_FriendRanking()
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
        len += Translator.Serializer.GetLongLength(nUserNo);
        len += Translator.Serializer.GetByteLength(nRankingType);
        len += Translator.Serializer.GetUIntLength(rankingOffset);
        
        return len;
    }
    
    /*Save message data*/
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // HostToNetworkOrder makes the ID big-endian before BinaryWriter writes its four
            // bytes, so the header byte order does not depend on the machine.
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        }
        Translator.Serializer.SaveLong(stream, nUserNo);
        Translator.Serializer.SaveByte(stream, nRankingType);
        Translator.Serializer.SaveUInt(stream, rankingOffset);
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A header from another message type stops the read here with an exception, before any
            // field is touched.
            if (nLoadMsgID != nMsgID)
            {
                throw new RENVIVIAException("REQ_FriendRanking.Load() - Invalid message identifier");
            }
        }
        
        // Field order here must stay identical to Save, since nothing on the wire marks where one
        // field ends.
        nUserNo = Translator.Serializer.LoadLong(stream);
        nRankingType = Translator.Serializer.LoadByte(stream);
        rankingOffset = Translator.Serializer.LoadUInt(stream);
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
