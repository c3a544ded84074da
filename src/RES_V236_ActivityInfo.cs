/*
 * Builds and parses the response with message ID 10721, which carries a list of ActivityInfo
 * records, each with its own nested reward list. GetLength, Save and Load walk the fields in one
 * fixed order: ID, name, start and end times, type, type value, content, detail content, rewards,
 * goto type and arguments, background ID, the two reward flags and progress. Any field added,
 * removed or reordered in one of these methods must change in all three. As in the other messages,
 * the sub-message flag decides whether the int header leads the payload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public class RES_V236_ActivityInfo : IMessage
{
    public const int nMsgID = 10721;
    private bool bSubMessageFlag;
    public List<ActivityInfo> activityList = new List<ActivityInfo>();

    public RES_V236_ActivityInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nMsgLen = 0;
        if (!this.bSubMessageFlag)
        {
            nMsgLen += Serializer.GetIntLength(nMsgID);
        }
        // The activity count is measured, written and read as a short; the three must be changed
        // together.
        nMsgLen += Serializer.GetShortLength((short)this.activityList.Count);
        foreach (ActivityInfo activityInfo in this.activityList)
        {
            nMsgLen += Serializer.GetIntLength(activityInfo.getId());
            nMsgLen += Serializer.GetStringLength(activityInfo.getName(), "utf-8");
            nMsgLen += Serializer.GetLongLength(activityInfo.getStartTime());
            nMsgLen += Serializer.GetLongLength(activityInfo.getEndTime());
            nMsgLen += Serializer.GetByteLength(activityInfo.getType());
            nMsgLen += Serializer.GetIntLength(activityInfo.getTypeValue());
            nMsgLen += Serializer.GetStringLength(activityInfo.getContent(), "utf-8");
            nMsgLen += Serializer.GetStringLength(activityInfo.getDetailContent(), "utf-8");
            // Reward counts are sent as one byte, so each activity may hold at most 255 rewards
            // for the count to match the entries that follow.
            byte rewardListLength = (byte)activityInfo.getRewardList().Count;
            nMsgLen += Serializer.GetByteLength(rewardListLength);
            List<ActivityInfo.RewardInfo> rewardList = activityInfo.getRewardList();
            for (int l = 0; l < rewardList.Count; l++)
            {
                // Each reward is a short ID followed by an int amount, matching SaveShort and
                // SaveInt in Save and LoadShort and LoadInt in Load.
                nMsgLen += Serializer.GetShortLength(rewardList[l].id);
                nMsgLen += Serializer.GetIntLength(rewardList[l].Amount);
            }
            // The goto type is cast to a byte before it is measured, the same cast Save applies
            // and the same type Load reads back.
            nMsgLen += Serializer.GetByteLength((byte)activityInfo.getGotoType());
            nMsgLen += Serializer.GetStringLength(activityInfo.getGotoTypeArgs(), "utf-8");
            nMsgLen += Serializer.GetStringLength(activityInfo.getBackgroundID(), "utf-8");
            nMsgLen += Serializer.GetBooleanLength(activityInfo.getIsRewardCanReceive());
            nMsgLen += Serializer.GetBooleanLength(activityInfo.getAlreadyReceive());
            nMsgLen += Serializer.GetIntLength(activityInfo.getProgress());
        }
        return nMsgLen;
    }

    public override void Save(BinaryWriter saveStream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(saveStream, nMsgID);
        }
        // The count comes before the records because Load reads it first to know how many records
        // to build.
        Serializer.SaveShort(saveStream, (short)this.activityList.Count);
        foreach (ActivityInfo activityInfo in this.activityList)
        {
            Serializer.SaveInt(saveStream, activityInfo.getId());
            Serializer.SaveString(saveStream, activityInfo.getName(), "utf-8");
            Serializer.SaveLong(saveStream, activityInfo.getStartTime());
            Serializer.SaveLong(saveStream, activityInfo.getEndTime());
            Serializer.SaveByte(saveStream, activityInfo.getType());
            Serializer.SaveInt(saveStream, activityInfo.getTypeValue());
            Serializer.SaveString(saveStream, activityInfo.getContent(), "utf-8");
            Serializer.SaveString(saveStream, activityInfo.getDetailContent(), "utf-8");
            // Written before the reward entries so that Load can size its loop; with 3 rewards
            // this writes 3 and then three id-amount pairs.
            Serializer.SaveByte(saveStream, (byte)activityInfo.getRewardList().Count);
            for (int l = 0; l < activityInfo.getRewardList().Count; l++)
            {
                Serializer.SaveShort(saveStream, activityInfo.getRewardList()[l].id);
                Serializer.SaveInt(saveStream, activityInfo.getRewardList()[l].Amount);
            }
            Serializer.SaveByte(saveStream, (byte)activityInfo.getGotoType());
            Serializer.SaveString(saveStream, activityInfo.getGotoTypeArgs(), "utf-8");
            Serializer.SaveString(saveStream, activityInfo.getBackgroundID(), "utf-8");
            Serializer.SaveBoolean(saveStream, activityInfo.getIsRewardCanReceive());
            Serializer.SaveBoolean(saveStream, activityInfo.getAlreadyReceive());
            Serializer.SaveInt(saveStream, activityInfo.getProgress());
        }
    }

    public override void Load(BinaryReader LoadStream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMessageNo = Serializer.LoadInt(LoadStream);
            if(nMessageNo != nMsgID)
            {
                throw new RENVIVIAException("RES_V236_ActivityInfo.Load() - Invalid message identifier");
            }
        }
        // Clearing first keeps records from an earlier Load out of the result.
        this.activityList.Clear();
        // A count of zero or a negative short means the loop never runs, and the list stays empty.
        short activityListLength = Serializer.LoadShort(LoadStream);
        for (int m = 0; m < activityListLength; m++)
        {
            // Each record is a fresh ActivityInfo, filled through setters in the same order in
            // which Save wrote the getters' values.
            ActivityInfo activityInfo = new ActivityInfo();
            activityInfo.setId(Serializer.LoadInt(LoadStream));
            activityInfo.setName(Serializer.LoadString(LoadStream, "utf-8"));
            activityInfo.setStartTime(Serializer.LoadLong(LoadStream));
            activityInfo.setEndTime(Serializer.LoadLong(LoadStream));
            activityInfo.setType(Serializer.LoadByte(LoadStream));
            activityInfo.setTypeValue(Serializer.LoadInt(LoadStream));
            activityInfo.setContent(Serializer.LoadString(LoadStream, "utf-8"));
            activityInfo.setDetailContent(Serializer.LoadString(LoadStream, "utf-8"));
            // The unsigned byte count limits a record to 0–255 rewards, and the loop reads that
            // many id-amount pairs.
            byte rewardListLength = Serializer.LoadByte(LoadStream);
            List<ActivityInfo.RewardInfo> rewardList = new List<ActivityInfo.RewardInfo>();
            for (int l = 0; l < (int)rewardListLength; l++)
            {
                // RewardInfo is a struct, so the local is usable without new once id and Amount
                // are both assigned, as they are before Add.
                ActivityInfo.RewardInfo rewardInfo;
                rewardInfo.id = Serializer.LoadShort(LoadStream);
                rewardInfo.Amount = Serializer.LoadInt(LoadStream);
                rewardList.Add(rewardInfo);
            }
            activityInfo.setRewardList(rewardList);
            activityInfo.setGotoType(Serializer.LoadByte(LoadStream));
            activityInfo.setGotoTypeArgs(Serializer.LoadString(LoadStream, "utf-8"));
            // The background ID is read here, after the goto arguments, matching where Save writes
            // getBackgroundID.
            activityInfo.setBckgroundID(Serializer.LoadString(LoadStream, "utf-8"));
            activityInfo.setIsRewardCanReceive(Serializer.LoadBoolean(LoadStream));
            activityInfo.setAlreadyReceive(Serializer.LoadBoolean(LoadStream));
            activityInfo.setProgress(Serializer.LoadInt(LoadStream));
            // A record is appended only after all of its fields are read, so an exception partway
            // through leaves the earlier records in the list but not the partial one.
            this.activityList.Add(activityInfo);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
