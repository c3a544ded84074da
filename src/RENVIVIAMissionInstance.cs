/*
 * Holds one mission entry and converts it to and from a big-endian binary form, either as a
 * message of its own or nested inside another. GetLength, Save and Load walk the same fields in
 * the same order, so a field added to one must be added to all three at the same position. The
 * private sub-message flag decides whether a message ID header leads the data, so it has to match
 * on the writing and the reading side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// 任务项信息
/// </summary>
public sealed class RENVIVIAMissionInstance : IMessage {
    public const int nMsgID = 91292458;

    /// <summary>
    /// When true, no ID header is written, counted or checked; it changes only through
    /// SetSubMessageFlag.
    /// </summary>
    private bool bSubMessageFlag;
    public uint missionType;
    public uint blockType;
    public uint hyperType;
    public uint progress;
    public uint goal;
    public bool isComplete;
    public uint missionLevelRangeBegin;
    public string targetLevelCondition;
    public List<uint> targetLevels;
    public List<uint> clearedLevels;
    public CommonRewardType rewardTypeId;
    public uint rewardAmount;

    [XLua.BlackList]
    public RENVIVIAMissionInstance() {
        targetLevels = new List<uint>();
        clearedLevels = new List<uint>();
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    /// <summary>
    /// Adds up the bytes Save would write, field by field in the same order. Each list costs 4
    /// bytes for its count plus the size of each element, so targetLevels holding 3 and 7 adds 4
    /// plus two uint lengths.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;
        if (!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(missionType);
        nLength += Serializer.GetUIntLength(blockType);
        nLength += Serializer.GetUIntLength(hyperType);
        nLength += Serializer.GetUIntLength(progress);
        nLength += Serializer.GetUIntLength(goal);
        nLength += Serializer.GetBooleanLength(isComplete);
        nLength += Serializer.GetUIntLength(missionLevelRangeBegin);
        nLength += Serializer.GetStringLength(targetLevelCondition, "utf-8");
        nLength += 4;
        foreach (uint subentryX0 in targetLevels) {
            nLength += Serializer.GetUIntLength(subentryX0);
        }
        nLength += 4;
        foreach (uint subentryX1 in clearedLevels) {
            nLength += Serializer.GetUIntLength(subentryX1);
        }
        nLength += Serializer.GetUIntLength((uint)rewardTypeId);
        nLength += Serializer.GetUIntLength(rewardAmount);
        return nLength;
    }

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, missionType);
        Serializer.SaveUInt(stream, blockType);
        Serializer.SaveUInt(stream, hyperType);
        Serializer.SaveUInt(stream, progress);
        Serializer.SaveUInt(stream, goal);
        Serializer.SaveBoolean(stream, isComplete);
        Serializer.SaveUInt(stream, missionLevelRangeBegin);
        Serializer.SaveString(stream, targetLevelCondition, "utf-8");
        // Each list is preceded by its Count as a big-endian int32 so Load knows how many entries
        // to read; an empty list writes only the count 0.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(targetLevels.Count));
        foreach (uint subentryX0 in targetLevels) {
            Serializer.SaveUInt(stream, subentryX0);
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(clearedLevels.Count));
        foreach (uint subentryX1 in clearedLevels) {
            Serializer.SaveUInt(stream, subentryX1);
        }
        Serializer.SaveUInt(stream, (uint)rewardTypeId);
        Serializer.SaveUInt(stream, rewardAmount);
    }

    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            // A header that does not match this type's ID throws before any field is touched.
            int nCurID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("RENVIVIAMissionInstance.Load() - Invalid message identifier");
            }
        }
        int nCount = 0;
        missionType = Serializer.LoadUInt(stream);
        blockType = Serializer.LoadUInt(stream);
        hyperType = Serializer.LoadUInt(stream);
        progress = Serializer.LoadUInt(stream);
        goal = Serializer.LoadUInt(stream);
        isComplete = Serializer.LoadBoolean(stream);
        missionLevelRangeBegin = Serializer.LoadUInt(stream);
        targetLevelCondition = Serializer.LoadString(stream, "utf-8");
        // Clearing first makes a reused instance hold exactly the loaded entries instead of
        // appending to old ones; a count of zero or less leaves the list empty.
        targetLevels.Clear();
        nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nCount; ++i) {
            uint valueX;
            valueX = Serializer.LoadUInt(stream);
            targetLevels.Add(valueX);
        }
        clearedLevels.Clear();
        nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nCount; ++i) {
            uint valueX;
            valueX = Serializer.LoadUInt(stream);
            clearedLevels.Add(valueX);
        }
        // The uint is cast back to CommonRewardType without checking that it is a defined value.
        rewardTypeId = (CommonRewardType)Serializer.LoadUInt(stream);
        rewardAmount = Serializer.LoadUInt(stream);
    }

#region SubMessageAccessors
    [XLua.BlackList]
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    [XLua.BlackList]
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
#endregion
}
