/*
 * Decodes the reply to a day-task reward claim. rewardType, taskId and errorCode always travel.
 * Only a zero errorCode adds a one-byte reward count, followed by that many DayTaskReward entries.
 * GetLength, Save and Load all branch on errorCode the same way, so writer and reader agree on
 * where the message ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;


#region Messages




public sealed class RES_GetDayTask : RENVIVIA.IMessage
{
    public const int nMsgID = 10441;
    private bool bSubMessageFlag = false;

    public byte rewardType;
    public int taskId;
    public int errorCode;
    /// <summary>
    /// Written as the count byte of the reward list. Load reads this many DayTaskReward entries, so
    /// it must match rewardList.Count when saving.
    /// </summary>
    public byte rewardCount;
    public List<DayTaskReward> rewardList;

    public RES_GetDayTask()
    {
        rewardList = new List<DayTaskReward>();
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nCount = 0;

        if (bSubMessageFlag == false)
            nCount += Serializer.GetIntLength(nMsgID);
        nCount += Serializer.GetByteLength(rewardType);
        nCount += Serializer.GetIntLength(taskId);
        nCount += Serializer.GetIntLength(errorCode);
        // Example: an errorCode of 5 ends the message after the three header fields. The reward
        // count and list then add nothing to the length, even if rewardList holds items.
        if (errorCode == 0)
        {
            nCount += Serializer.GetByteLength(rewardCount);
            for (int i = 0; i < rewardList.Count; i++)
            {
                nCount += Serializer.GetMessageLength(rewardList[i]);
            }
        }

        return nCount;
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveByte(stream, rewardType);
        Serializer.SaveInt(stream, taskId);
        Serializer.SaveInt(stream, errorCode);
        if (errorCode == 0)
        {
            Serializer.SaveByte(stream, rewardCount);
            foreach (IMessage val in rewardList)
                Serializer.SaveMessage(stream, val);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTmpID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTmpID != nMsgID)
            {
                throw new RENVIVIAException("RES_GetDayTask.Load() - Invalid message identifier");
            }
        }
        rewardType = Serializer.LoadByte(stream);
        taskId = Serializer.LoadInt(stream);
        errorCode = Serializer.LoadInt(stream);
        // The branch depends on errorCode having been read just before. A nonzero value leaves
        // rewardCount and rewardList as they were.
        if (errorCode == 0)
        {
            rewardCount = Serializer.LoadByte(stream);
            for (int i = 0; i < rewardCount; i++)
            {
                DayTaskReward val = new DayTaskReward();
                Serializer.LoadMessage(stream, val);
                rewardList.Add(val);
            }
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

#endregion
