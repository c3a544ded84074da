/*
 * Serializes a reply holding a rank type, two lists of RankData, the caller's rank and rank value,
 * and page bounds. Each list is written as a one-byte count followed by its entries, which save,
 * load and measure themselves through their own Save, Load and GetLength. GetLength, Save and Load
 * walk the fields in the same order: firstList before rankList, then the four scalars. All three
 * honour the sub-message flag for the leading 4-byte message ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using RENVIVIA;

public sealed class RES_GetInitRankList : IMessage
{
    public const int nMsgID = 11132;
    private bool bSubMessageFlag;
    public byte rankType;
    public List<RankData> firstList;
    public List<RankData> rankList;
    public int myRank;
    public short maxPage;
    public short curPage;
    public int myRankValue;
    
    /*Init RES_GetInitRankList*/
    public RES_GetInitRankList()
    {
        // Both lists are created once here; Load clears and refills them rather than replacing
        // them.
        firstList = new List<RankData>();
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
        // One byte for the firstList count that Save writes as a byte.
        len += 1;
        for(int i=0; i<firstList.Count; i++)
        {
            len += firstList[i].GetLength();
        }
        // One byte for the rankList count, which sits between the two lists on the wire.
        len += 1;
        for(int i=0; i<rankList.Count; i++)
        {
            len += rankList[i].GetLength();
        }
        len += Translator.Serializer.GetIntLength(myRank);
        len += Translator.Serializer.GetShortLength(maxPage);
        len += Translator.Serializer.GetShortLength(curPage);
        len += Translator.Serializer.GetIntLength(myRankValue);
        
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
        // The count is cast to a byte, so each list must hold at most 255 entries for Load to read
        // back the same number.
        Translator.Serializer.SaveByte(stream, (byte)firstList.Count);
        for(int i=0; i<firstList.Count; i++)
        {
            firstList[i].Save(stream);
        }
        Translator.Serializer.SaveByte(stream, (byte)rankList.Count);
        for(int i=0; i<rankList.Count; i++)
        {
            rankList[i].Save(stream);
        }
        Translator.Serializer.SaveInt(stream, myRank);
        Translator.Serializer.SaveShort(stream, maxPage);
        Translator.Serializer.SaveShort(stream, curPage);
        Translator.Serializer.SaveInt(stream, myRankValue);
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nLoadMsgID != nMsgID)
            {
                throw new RENVIVIAException("RES_GetInitRankList.Load() - Invalid message identifier");
            }
        }
        
        rankType = Translator.Serializer.LoadByte(stream);
        firstList.Clear();
        // Read as a byte, so this loop runs between 0 and 255 times.
        byte nfirstListCount = Translator.Serializer.LoadByte(stream);
        for(int i=0; i<nfirstListCount; i++)
        {
            RankData vObj = new RankData();
            vObj.Load(stream);
            firstList.Add(vObj);
        }
        // Cleared just before reading its count, so entries from an earlier load never mix with
        // the new ones.
        rankList.Clear();
        byte nRankListCount = Translator.Serializer.LoadByte(stream);
        for(int i=0; i<nRankListCount; i++)
        {
            RankData vObj = new RankData();
            vObj.Load(stream);
            rankList.Add(vObj);
        }
        // These scalars follow the second list, so both lists must be read in full before these
        // fields line up.
        myRank = Translator.Serializer.LoadInt(stream);
        maxPage = Translator.Serializer.LoadShort(stream);
        curPage = Translator.Serializer.LoadShort(stream);
        myRankValue = Translator.Serializer.LoadInt(stream);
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
