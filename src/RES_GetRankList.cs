/*
 * Serializes a reply holding a rank type, one list of RankData and a short page number, behind a
 * 4-byte big-endian message ID unless flagged as a sub-message. The list is framed by a one-byte
 * count, and each entry writes, reads and measures itself. GetLength, Save and Load keep the order
 * rank type, count, entries, curPage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using RENVIVIA;

public sealed class RES_GetRankList : IMessage
{
    public const int nMsgID = 11134;
    private bool bSubMessageFlag;
    public byte rankType;
    public List<RankData> rankList;
    public short curPage;
    
    /*Init RES_GetRankList*/
    public RES_GetRankList()
    {
        rankList = new List<RankData>();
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
        // One byte for the list count; for example, two entries add 1 plus the two entry lengths.
        len += 1;
        for(int i=0; i<rankList.Count; i++)
        {
            len += rankList[i].GetLength();
        }
        len += Translator.Serializer.GetShortLength(curPage);
        
        return len;
    }
    
    /*Save message data*/
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        }
        Translator.Serializer.SaveByte(stream, rankType);
        // Narrowed to a byte, so rankList must hold at most 255 entries for Load to recover them
        // all.
        Translator.Serializer.SaveByte(stream, (byte)rankList.Count);
        for(int i=0; i<rankList.Count; i++)
        {
            rankList[i].Save(stream);
        }
        Translator.Serializer.SaveShort(stream, curPage);
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nLoadMsgID != nMsgID)
            {
                throw new RENVIVIAException("RES_GetRankList.Load() - Invalid message identifier");
            }
        }
        
        rankType = Translator.Serializer.LoadByte(stream);
        // Cleared before refilling, so a reused instance does not keep entries from an earlier
        // load.
        rankList.Clear();
        byte nRankListCount = Translator.Serializer.LoadByte(stream);
        for(int i=0; i<nRankListCount; i++)
        {
            RankData vObj = new RankData();
            vObj.Load(stream);
            rankList.Add(vObj);
        }
        // curPage is read only after every entry, so each RankData.Load must consume exactly what
        // its Save wrote.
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
