/*
 * Serializes one reward line of a day-task claim as two ints, rewardType then count, with the
 * message identifier optionally in front. RES_GetDayTask carries a list of these. GetLength, Save
 * and Load walk the fields in the same order, which keeps a written message readable.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;


#region Messages




public sealed class DayTaskReward : RENVIVIA.IMessage
{
    public const int nMsgID = 10442;
    /// <summary>
    /// Set through SetSubMessageFlag. While true, the int identifier header is skipped in the
    /// length, the write and the read alike.
    /// </summary>
    private bool bSubMessageFlag = false;

    public int rewardType;
    public int count;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nCount = 0;

        if (bSubMessageFlag == false)
            nCount += Serializer.GetIntLength(nMsgID);
        nCount += Serializer.GetIntLength(rewardType);
        nCount += Serializer.GetIntLength(count);

        return nCount;
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, rewardType);
        Serializer.SaveInt(stream, count);
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTmpID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Rejects the stream when its leading identifier is not 10442, leaving rewardType and
            // count unchanged.
            if (nTmpID != nMsgID)
            {
                throw new RENVIVIAException("DayTaskReward.Load() - Invalid message identifier");
            }
        }
        rewardType = Serializer.LoadInt(stream);
        count = Serializer.LoadInt(stream);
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
