/*
 * Describes one activity-reward entry as a binary message with the fields active, imageName,
 * rewardType, rewardAmount and isReceive. GetLength sums their sizes, Save writes them and Load
 * reads them back, all in that same order. RES_DayTaskList carries a counted list of these
 * entries. The sub-message flag decides whether the message identifier comes before the fields.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;


#region Messages




public sealed class ActiveReward : RENVIVIA.IMessage
{
    public const int nMsgID = 10433;
    /// <summary>
    /// When true, the identifier is neither counted, written nor expected, so the entry can sit
    /// inside another message's body; writer and reader must agree on it.
    /// </summary>
    private bool bSubMessageFlag = false;

    public short active;
    public string imageName;
    public CommonRewardType rewardType;
    public int rewardAmount;
    public bool isReceive;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nCount = 0;

        if (bSubMessageFlag == false)
            nCount += Serializer.GetIntLength(nMsgID);
        nCount += Serializer.GetShortLength(active);
        nCount += Serializer.GetStringLength(imageName, "utf-8");
        nCount += Serializer.GetIntLength((int)rewardType);
        nCount += Serializer.GetIntLength(rewardAmount);
        nCount += Serializer.GetBooleanLength(isReceive);

        return nCount;
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveShort(stream, active);
        Serializer.SaveString(stream, imageName, "utf-8");
        Serializer.SaveInt(stream, (int)rewardType);
        Serializer.SaveInt(stream, rewardAmount);
        Serializer.SaveBoolean(stream, isReceive);
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nTmpID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched identifier means the stream holds a different message, so loading stops
            // before any field is changed.
            if (nTmpID != nMsgID)
            {
                throw new RENVIVIAException("ActiveReward.Load() - Invalid message identifier");
            }
        }
        active = Serializer.LoadShort(stream);
        imageName = Serializer.LoadString(stream, "utf-8");
        // The enum travels as its int value, and a C# cast does not validate it, so an undefined
        // number still loads as a rewardType value.
        rewardType = (CommonRewardType)Serializer.LoadInt(stream);
        rewardAmount = Serializer.LoadInt(stream);
        isReceive = Serializer.LoadBoolean(stream);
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
