/*
 * Serializes a reply made of an error code, a display flag, a ranking type byte and a
 * variable-length list of FRIEND_RANKINGINFO entries. Each entry is passed to the serializer as an
 * IMessage. The list is framed by a 4-byte big-endian count written directly with BinaryWriter,
 * followed by the entries in list order. GetLength mirrors Save field for field. Load reads back
 * in the same order into the list the constructor creates once and Load reuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using RENVIVIA;

public sealed class RES_FriendRanking : IMessage
{
    public const int nMsgID = 110214938;
    private bool bSubMessageFlag;
    public int errCode;
    public Boolean isDisplay;
    public byte nRankingType;
    /// <summary>
    /// Created in the constructor and not replaced elsewhere in this class, so callers can add
    /// entries without a null check.
    /// </summary>
    public List<FRIEND_RANKINGINFO> lstFriendRanking;
    
    /*Init RES_FriendRanking*/
    public RES_FriendRanking()
    {
        lstFriendRanking = new List<FRIEND_RANKINGINFO>();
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
        len += Translator.Serializer.GetIntLength(errCode);
        len += Translator.Serializer.GetBooleanLength(isDisplay);
        len += Translator.Serializer.GetByteLength(nRankingType);
        // Four bytes for the Int32 entry count that Save writes directly; for example, three
        // entries add this 4 plus their three message lengths.
        len += 4;
        for(int i=0; i<lstFriendRanking.Count; i++)
        {
            IMessage temp = lstFriendRanking[i];
            len += Translator.Serializer.GetMessageLength(temp);
        }
        
        return len;
    }
    
    /*Save message data*/
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        }
        Translator.Serializer.SaveInt(stream, errCode);
        Translator.Serializer.SaveBoolean(stream, isDisplay);
        Translator.Serializer.SaveByte(stream, nRankingType);
        // The count goes out in network order, so Load can restore it with NetworkToHostOrder.
        stream.Write(IPAddress.HostToNetworkOrder(lstFriendRanking.Count));
        for(int i=0; i<lstFriendRanking.Count; i++)
        {
            IMessage temp = lstFriendRanking[i];
            Translator.Serializer.SaveMessage(stream, temp);
        }
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nLoadMsgID != nMsgID)
            {
                throw new RENVIVIAException("RES_FriendRanking.Load() - Invalid message identifier");
            }
        }
        
        errCode = Translator.Serializer.LoadInt(stream);
        isDisplay = Translator.Serializer.LoadBoolean(stream);
        nRankingType = Translator.Serializer.LoadByte(stream);
        // Cleared first, so loading into a reused instance replaces earlier entries instead of
        // appending to them.
        lstFriendRanking.Clear();
        int nFriendRankingCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or below reads no entries and leaves the list empty.
        for(int i=0; i<nFriendRankingCount; i++)
        {
            FRIEND_RANKINGINFO vObj = new FRIEND_RANKINGINFO();
            Translator.Serializer.LoadMessage(stream, vObj);
            lstFriendRanking.Add(vObj);
        }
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
