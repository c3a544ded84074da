/*
 * Response message carrying a map from uint keys to MINIMON_PUZZLE_PIECE_INFO values, each value a
 * nested message. Save writes the optional id header and an int entry count through
 * IPAddress.HostToNetworkOrder. It then writes each key and value through the Serializer in
 * enumeration order. Load clears the map and rebuilds it from the count, and GetLength adds up the
 * same pieces.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public sealed class RES_V220_MinimonPuzzlePieceInfo : RENVIVIA.IMessage
{
    public const int nMsgID = 190846058;

    private bool bSubMessageFlag;

    // 拼图碎片信息
    public Dictionary<uint, MINIMON_PUZZLE_PIECE_INFO> mapPiecesInfo;

    public RES_V220_MinimonPuzzlePieceInfo()
    {
        mapPiecesInfo = new Dictionary<uint, MINIMON_PUZZLE_PIECE_INFO>();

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
        // Four bytes are counted for the entry count, matching the int written in Save. For an
        // empty map the body is just these 4 bytes after the optional header.
        nLength += sizeof(Int32);   //Dict Size
        foreach (KeyValuePair<uint, MINIMON_PUZZLE_PIECE_INFO> kvPair in mapPiecesInfo)
        {
            nLength += RENVIVIA.Translator.Serializer.GetUIntLength(kvPair.Key);        // Save Key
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

        // Entries are written in Dictionary enumeration order, which is not tied to key order.
        // Load does not depend on that order, since it rebuilds the map by key.
        stream.Write(IPAddress.HostToNetworkOrder(mapPiecesInfo.Count)); // SaveDictionarySize
        foreach (KeyValuePair<uint, MINIMON_PUZZLE_PIECE_INFO> kvPair in mapPiecesInfo)
        {
            RENVIVIA.Translator.Serializer.SaveUInt(stream, kvPair.Key);                                   // Save Key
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
                throw new RENVIVIA.RENVIVIAException("RES_V220_MinimonPuzzlePieceInfo.Load() - Invalid message identifier");
            }
        }

        mapPiecesInfo.Clear();
        // A count of zero or below leaves the map empty after the Clear above.
        int nDictionarySizemapPiecesInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32()); ; // LoadDictionarySize
        for (int i = 0; i < nDictionarySizemapPiecesInfo; i++)
        {
            uint Key = RENVIVIA.Translator.Serializer.LoadUInt(stream);                                // Load Key
            MINIMON_PUZZLE_PIECE_INFO Value = new MINIMON_PUZZLE_PIECE_INFO(); ;                        // Load Value
            RENVIVIA.Translator.Serializer.LoadMessage(stream, Value);

            // Add throws ArgumentException on a key the stream repeats, ending Load with only the
            // entries read before it.
            mapPiecesInfo.Add(Key, Value);                                           // Save to map mapPiecesInfo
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
