/*
 * Builds the request that claims a day task's reward. It carries the user number, a one-byte
 * rewardType and the taskId, written and read in that order after an optional message identifier.
 * RES_GetDayTask has matching rewardType and taskId fields for the reply.
 */
using System.IO;
using System.Net;

using RENVIVIA;
using RENVIVIA.Translator;


#region Messages




public sealed class REQ_GetDayTask : RENVIVIA.IMessage
{
    public const int nMsgID = 10440;
    private bool bSubMessageFlag = false;

    public long userNo;
    public byte rewardType;
    public int taskId;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nCount = 0;

        // The identifier counts toward the length only for a top-level message, which keeps
        // GetLength equal to the bytes Save produces.
        if (bSubMessageFlag == false)
            nCount += Serializer.GetIntLength(nMsgID);
        nCount += Serializer.GetLongLength(userNo);
        nCount += Serializer.GetByteLength(rewardType);
        nCount += Serializer.GetIntLength(taskId);

        return nCount;
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveLong(stream, userNo);
        Serializer.SaveByte(stream, rewardType);
        Serializer.SaveInt(stream, taskId);
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            // The identifier is read big-endian and converted to host order before it is compared
            // with 10440; any other value throws RENVIVIAException.
            int nTmpID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nTmpID != nMsgID)
            {
                throw new RENVIVIAException("REQ_GetDayTask.Load() - Invalid message identifier");
            }
        }
        userNo = Serializer.LoadLong(stream);
        rewardType = Serializer.LoadByte(stream);
        taskId = Serializer.LoadInt(stream);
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
