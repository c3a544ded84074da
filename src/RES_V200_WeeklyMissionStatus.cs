/*
 * Reports weekly mission status as an unsigned end time, a list of RENVIVIAMissionInstance entries
 * and a reward type and amount, encoded big-endian after an optional message ID header. Each entry
 * goes through Serializer.SaveMessage and LoadMessage, with GetMessageLength counting its size.
 * Save, Load and GetLength visit the fields in the same order and must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V200_WeeklyMissionStatus : IMessage {
    public const int nMsgID = 137064106;

    private bool bSubMessageFlag;
    public ulong endTimeMills;
    public List<RENVIVIAMissionInstance> missionList;
    public CommonRewardType rewardTypeId;
    public uint rewardAmount;

    [XLua.BlackList]
    public RES_V200_WeeklyMissionStatus() {
        missionList = new List<RENVIVIAMissionInstance>();
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override int GetLength() {
        int nLength = 0;
        if (!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetULongLength(endTimeMills);
        // Four bytes for the int32 list count that Save writes, then each entry's size as
        // GetMessageLength reports it; an empty list adds only those 4.
        nLength += 4;
        foreach (IMessage subentryX0 in missionList) {
            nLength += Serializer.GetMessageLength(subentryX0);
        }
        nLength += Serializer.GetUIntLength((uint)rewardTypeId);
        nLength += Serializer.GetUIntLength(rewardAmount);
        return nLength;
    }

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveULong(stream, endTimeMills);
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(missionList.Count));
        // Entries go out in list order after the count, so Load rebuilds missionList in that same
        // order.
        foreach (IMessage subentryX0 in missionList) {
            // Entries are written through SaveMessage, and Load reads them back with LoadMessage
            // into new RENVIVIAMissionInstance objects, so the two sides have to use the same framing.
            Serializer.SaveMessage(stream, subentryX0);
        }
        Serializer.SaveUInt(stream, (uint)rewardTypeId);
        Serializer.SaveUInt(stream, rewardAmount);
    }

    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nCurID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("RES_V200_WeeklyMissionStatus.Load() - Invalid message identifier");
            }
        }
        int nCount = 0;
        endTimeMills = Serializer.LoadULong(stream);
        // Clearing first means a reused response holds only the entries just read, and each entry
        // is a new RENVIVIAMissionInstance, so none is shared with an earlier load.
        missionList.Clear();
        nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < nCount; ++i) {
            RENVIVIAMissionInstance valueX;
            valueX = new RENVIVIAMissionInstance();
            Serializer.LoadMessage(stream, valueX);
            missionList.Add(valueX);
        }
        // The reward fields come last, after all entries, so an entry that reads too few or too
        // many bytes shifts these two values.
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
