/*
 * Response message with lobby state: the current level, the last unlocked chapter and its time,
 * the last boss-suggestion purchase time, and two uint-keyed maps whose values are nested messages
 * for the player's own and friends' level records. Save writes the id header and each map's entry
 * count as ints converted with IPAddress.HostToNetworkOrder. Scalar fields, keys and nested values
 * go through RENVIVIA.Translator.Serializer. Load clears both maps and refills them in the same
 * order. GetLength, Save and Load must therefore follow one layout: header, four scalars, first
 * map, second map.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public sealed class RES_V210_LobbyInfo : RENVIVIA.IMessage
{
    public const int nMsgID = 252152922;

    private bool bSubMessageFlag;

    // 当前关卡
    public uint currentLevelId;

    // 最后一次章节解锁的章节ID
    public uint lastUnlockChapterId;

    // 最后一次章节解锁的时间
    public long lastChapterUnlockDate;

    // 最后一次Boss提示购买的时间
    public long lastBossSuggestionPurchaseDate;

    // 本期间关卡信息//只需要传送上一次游数据到现在新增的数据
    public Dictionary<uint, LEVEL_PLAYINFO> levelPlayInfo;

    // 好友关卡信息
    public Dictionary<uint, FRIENDS_LEVEL_PLAYINFO> friendsLevelPlayInfo;

    /// <summary>
    /// Both maps are created here because Load calls Clear and Add on them, and GetLength and Save
    /// enumerate them; a null map would make those calls throw.
    /// </summary>
    public RES_V210_LobbyInfo()
    {
        levelPlayInfo = new Dictionary<uint, LEVEL_PLAYINFO>();
        friendsLevelPlayInfo = new Dictionary<uint, FRIENDS_LEVEL_PLAYINFO>();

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
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(currentLevelId);
        nLength += RENVIVIA.Translator.Serializer.GetUIntLength(lastUnlockChapterId);
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(lastChapterUnlockDate);
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(lastBossSuggestionPurchaseDate);
        // Four bytes are counted per map for the entry count, matching the int that Save writes.
        // Two empty maps therefore add 8 bytes on top of the header and the four scalars.
        nLength += sizeof(Int32);   //Dict Size
        foreach (KeyValuePair<uint, LEVEL_PLAYINFO> kvPair in levelPlayInfo)
        {
            nLength += RENVIVIA.Translator.Serializer.GetUIntLength(kvPair.Key);        // Save Key
            nLength += RENVIVIA.Translator.Serializer.GetMessageLength(kvPair.Value);  // Save Value
        }
        nLength += sizeof(Int32);   //Dict Size
        foreach (KeyValuePair<uint, FRIENDS_LEVEL_PLAYINFO> kvPair in friendsLevelPlayInfo)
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
        RENVIVIA.Translator.Serializer.SaveUInt(stream, currentLevelId);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, lastUnlockChapterId);
        RENVIVIA.Translator.Serializer.SaveLong(stream, lastChapterUnlockDate);
        RENVIVIA.Translator.Serializer.SaveLong(stream, lastBossSuggestionPurchaseDate);

        // Count is an int, so the four-byte overload of HostToNetworkOrder is chosen, which the
        // ReadInt32 in Load pairs with.
        stream.Write(IPAddress.HostToNetworkOrder(levelPlayInfo.Count)); // SaveDictionarySize
        foreach (KeyValuePair<uint, LEVEL_PLAYINFO> kvPair in levelPlayInfo)
        {
            RENVIVIA.Translator.Serializer.SaveUInt(stream, kvPair.Key);                                   // Save Key
            RENVIVIA.Translator.Serializer.SaveMessage(stream, kvPair.Value);                                   // Save Value
        }
        // The second map follows directly after the last entry of the first with no separator, so
        // the first map's count is the only thing that marks where it ends.
        stream.Write(IPAddress.HostToNetworkOrder(friendsLevelPlayInfo.Count)); // SaveDictionarySize
        foreach (KeyValuePair<uint, FRIENDS_LEVEL_PLAYINFO> kvPair in friendsLevelPlayInfo)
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
                throw new RENVIVIA.RENVIVIAException("RES_V210_LobbyInfo.Load() - Invalid message identifier");
            }
        }
        currentLevelId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        lastUnlockChapterId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        lastChapterUnlockDate = RENVIVIA.Translator.Serializer.LoadLong(stream);
        lastBossSuggestionPurchaseDate = RENVIVIA.Translator.Serializer.LoadLong(stream);
        // Clearing before reading keeps a reused instance from mixing entries from an earlier Load
        // with this one.
        levelPlayInfo.Clear();
        int nDictionarySizelevelPlayInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // LoadDictionarySize
        for (int i = 0; i < nDictionarySizelevelPlayInfo; i++)
        {
            uint Key = RENVIVIA.Translator.Serializer.LoadUInt(stream);                                // Load Key
            LEVEL_PLAYINFO Value = new LEVEL_PLAYINFO(); ;                                        // Load Value
            RENVIVIA.Translator.Serializer.LoadMessage(stream, Value);

            // A repeated key in the stream makes Add throw ArgumentException, leaving this map
            // partly filled and the friends map unread.
            levelPlayInfo.Add(Key, Value);                                           // Save to map levelPlayInfo
        }
        friendsLevelPlayInfo.Clear();
        // A count that reads as negative skips the loop and leaves the friends map empty rather
        // than failing.
        int nDictionarySizefriendsLevelPlayInfo = IPAddress.NetworkToHostOrder(stream.ReadInt32()); // LoadDictionarySize
        for (int i = 0; i < nDictionarySizefriendsLevelPlayInfo; i++)
        {
            uint Key = RENVIVIA.Translator.Serializer.LoadUInt(stream);                                // Load Key
            FRIENDS_LEVEL_PLAYINFO Value = new FRIENDS_LEVEL_PLAYINFO(); ;                        // Load Value
            RENVIVIA.Translator.Serializer.LoadMessage(stream, Value);

            friendsLevelPlayInfo.Add(Key, Value);                                           // Save to map friendsLevelPlayInfo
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
