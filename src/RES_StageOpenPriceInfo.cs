/*
 * Response message holding a map from ushort keys to STAGE_OPEN_PRICEINFO_LIST values, each value
 * itself a message written and read through the Serializer's SaveMessage and LoadMessage. The id
 * header and the entry count are written directly with IPAddress byte-order conversion. Each key
 * and value then follow in the dictionary's enumeration order. Load clears the map and rebuilds it
 * entry by entry, so GetLength, Save and Load must agree on that layout.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using UnityEngine;


using System.Xml.Serialization;
using RENVIVIA;

[Serializable]
public sealed class RES_StageOpenPriceInfo : RENVIVIA.IMessage
{
    public const int nMsgID = 223524026;

    private bool bSubMessageFlag;

    // 章节开启价格列表
    public Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST> mapStageOpenPrice;

    public RES_StageOpenPriceInfo()
    {
        mapStageOpenPrice = new Dictionary<ushort, STAGE_OPEN_PRICEINFO_LIST>();

        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Two bytes are counted for the entry count, matching the short that Save writes.
        nLength += sizeof(ushort);   //Dict Size
        foreach (KeyValuePair<ushort, STAGE_OPEN_PRICEINFO_LIST> kvPair in mapStageOpenPrice)
        {
            nLength += RENVIVIA.Translator.Serializer.GetUShortLength(kvPair.Key);        // Save Key
            nLength += RENVIVIA.Translator.Serializer.GetMessageLength(kvPair.Value);  // Save Value
        }
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The count is written as a short, as Load reads it.
        stream.Write(IPAddress.HostToNetworkOrder((short)mapStageOpenPrice.Count)); // SaveDictionarySize
        foreach (KeyValuePair<ushort, STAGE_OPEN_PRICEINFO_LIST> kvPair in mapStageOpenPrice)
        {
            RENVIVIA.Translator.Serializer.SaveUShort(stream, kvPair.Key);                                      // Save Key
            RENVIVIA.Translator.Serializer.SaveMessage(stream, kvPair.Value);                                   // Save Value
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {

            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIAException("RES_StageOpenPriceInfo.Load() - Invalid message identifier");
            }
        }

        mapStageOpenPrice.Clear();
        // The short is widened to int after the byte-order conversion. A value that reads as
        // negative leaves the loop body unrun, giving an empty map.
        int nDictionarySizemapStageOpenPrice = IPAddress.NetworkToHostOrder(stream.ReadInt16()); ; // LoadDictionarySize
        for (int i = 0; i < nDictionarySizemapStageOpenPrice; i++)
        {
            ushort Key = RENVIVIA.Translator.Serializer.LoadUShort(stream);                                 // Load Key
            // Each entry needs a fresh value object because LoadMessage fills the instance it is
            // given and the map keeps that reference.
            STAGE_OPEN_PRICEINFO_LIST Value = new STAGE_OPEN_PRICEINFO_LIST(); ;        // Load Value
            RENVIVIA.Translator.Serializer.LoadMessage(stream, Value);

            // Add throws ArgumentException if the stream repeats a key, so Load stops partway with
            // the earlier entries already in the map.
            mapStageOpenPrice.Add(Key, Value);                                           // Save to map mapStageOpenPrice
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
