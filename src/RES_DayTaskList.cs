/*
 * Carries the day-task list reply. It holds a mystery image name and its claimed flag, a total
 * task count, a counted list of TaskInfo entries, curActive and a counted list of ActiveReward
 * entries. A one-byte count precedes each list. Save, GetLength and Load walk the fields in the
 * same order, and each nested entry goes through Serializer's message helpers.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;


#region Messages




public sealed class RES_DayTaskList : RENVIVIA.IMessage
{
    public const int nMsgID = 10431;
    private bool bSubMessageFlag = false;

    public string mysteryImageName;
    public bool isGetMysteryReward;
    public byte taskTotalCount;
    /// <summary>
    /// Written as the count byte of taskInfoList. It has to equal taskInfoList.Count, because Load
    /// reads exactly this many entries and then expects curActive. Being a byte, it caps the list
    /// at 255 entries.
    /// </summary>
    public byte taskInofListCount;
    public List<TaskInfo> taskInfoList;
    public short curActive;
    /// <summary>
    /// Same rule for activeRewardList: Save writes this byte and then every list entry, and Load
    /// trusts the byte to know how many ActiveReward entries follow.
    /// </summary>
    public byte activeRewardlistCount;
    public List<ActiveReward> activeRewardList;

    /// <summary>
    /// Both lists start empty, so GetLength and Save can iterate them without null checks, and Load
    /// can append to them.
    /// </summary>
    public RES_DayTaskList()
    {
        taskInfoList = new List<TaskInfo>();
        activeRewardList = new List<ActiveReward>();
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
        nCount += Serializer.GetStringLength(mysteryImageName, "utf-8");
        nCount += Serializer.GetBooleanLength(isGetMysteryReward);
        nCount += Serializer.GetByteLength(taskTotalCount);
        nCount += Serializer.GetByteLength(taskInofListCount);
        for (int i = 0; i < taskInfoList.Count; i++)
        {
            nCount += Serializer.GetMessageLength(taskInfoList[i]);
        }
        nCount += Serializer.GetShortLength(curActive);
        nCount += Serializer.GetByteLength(activeRewardlistCount);
        for (int i = 0; i < activeRewardList.Count; i++)
        {
            nCount += Serializer.GetMessageLength(activeRewardList[i]);
        }

        return nCount;
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveString(stream, mysteryImageName, "utf-8");
        Serializer.SaveBoolean(stream, isGetMysteryReward);
        Serializer.SaveByte(stream, taskTotalCount);
        Serializer.SaveByte(stream, taskInofListCount);
        foreach (IMessage val in taskInfoList)
            Serializer.SaveMessage(stream, val);
        Serializer.SaveShort(stream, curActive);
        Serializer.SaveByte(stream, activeRewardlistCount);
        foreach (IMessage val in activeRewardList)
            Serializer.SaveMessage(stream, val);
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTmpID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTmpID != nMsgID)
            {
                throw new RENVIVIAException("RES_TaskList.Load() - Invalid message identifier");
            }
        }
        mysteryImageName = Serializer.LoadString(stream, "utf-8");
        isGetMysteryReward = Serializer.LoadBoolean(stream);
        taskTotalCount = Serializer.LoadByte(stream);
        // Example: a count byte of 3 makes the loop read three TaskInfo entries into taskInfoList,
        // after which the next bytes are taken as curActive.
        taskInofListCount = Serializer.LoadByte(stream);
        for (int i = 0; i < taskInofListCount; i++)
        {
            TaskInfo val = new TaskInfo();
            Serializer.LoadMessage(stream, val);
            // Entries are appended, so loading into an instance whose lists already hold items
            // keeps those items ahead of the loaded ones.
            taskInfoList.Add(val);
        }
        curActive = Serializer.LoadShort(stream);
        activeRewardlistCount = Serializer.LoadByte(stream);
        for (int i = 0; i < activeRewardlistCount; i++)
        {
            ActiveReward val = new ActiveReward();
            Serializer.LoadMessage(stream, val);
            activeRewardList.Add(val);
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
