/*
 * Serializes one task row for RES_DayTaskList. The row holds its id, name, completion flag,
 * progress number against a total, reward type and amount, active value and forwardId. GetLength,
 * Save and Load list these nine fields in one fixed order. The sub-message flag drops the leading
 * identifier when it is set.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;


#region Messages




public sealed class TaskInfo : RENVIVIA.IMessage
{
    public const int nMsgID = 10432;
    /// <summary>
    /// False by default, so a standalone TaskInfo is written with its identifier. It must be set
    /// the same way on the writer and reader sides, since Load only expects the header when the
    /// flag is false.
    /// </summary>
    private bool bSubMessageFlag = false;

    public int id;
    public string name;
    public bool isCompleted;
    public int completeNumber;
    public int completeTotalNum;
    public int rewardType;
    public int rewardAmount;
    public short active;
    public int forwardId;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nCount = 0;

        if (bSubMessageFlag == false)
            nCount += Serializer.GetIntLength(nMsgID);
        nCount += Serializer.GetIntLength(id);
        // GetStringLength is given the same utf-8 encoding that SaveString uses, so the counted
        // size matches the bytes actually written for the name.
        nCount += Serializer.GetStringLength(name, "utf-8");
        nCount += Serializer.GetBooleanLength(isCompleted);
        nCount += Serializer.GetIntLength(completeNumber);
        nCount += Serializer.GetIntLength(completeTotalNum);
        nCount += Serializer.GetIntLength(rewardType);
        nCount += Serializer.GetIntLength(rewardAmount);
        nCount += Serializer.GetShortLength(active);
        nCount += Serializer.GetIntLength(forwardId);

        return nCount;
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, id);
        Serializer.SaveString(stream, name, "utf-8");
        Serializer.SaveBoolean(stream, isCompleted);
        Serializer.SaveInt(stream, completeNumber);
        Serializer.SaveInt(stream, completeTotalNum);
        Serializer.SaveInt(stream, rewardType);
        Serializer.SaveInt(stream, rewardAmount);
        Serializer.SaveShort(stream, active);
        Serializer.SaveInt(stream, forwardId);
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTmpID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A header other than 10432 throws RENVIVIAException before any field is read.
            if (nTmpID != nMsgID)
            {
                throw new RENVIVIAException("TaskInfo.Load() - Invalid message identifier");
            }
        }
        id = Serializer.LoadInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
        isCompleted = Serializer.LoadBoolean(stream);
        // completeNumber and completeTotalNum are read as separate ints; nothing here checks that
        // the progress stays within the total.
        completeNumber = Serializer.LoadInt(stream);
        completeTotalNum = Serializer.LoadInt(stream);
        rewardType = Serializer.LoadInt(stream);
        rewardAmount = Serializer.LoadInt(stream);
        active = Serializer.LoadShort(stream);
        forwardId = Serializer.LoadInt(stream);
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
