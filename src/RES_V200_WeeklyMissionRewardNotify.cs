/*
 * Notification message for a weekly mission reward. After the optional message ID it holds, in
 * wire order, a completion flag, two uints, three ints, a UTF-8 string and two more ints. Save
 * writes them, Load reads them back in the same sequence and GetLength sums their sizes, measuring
 * the string under the same encoding name that Save and Load pass. The sub-message flag decides
 * for all three whether the leading ID is present.
 */
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;
using System.IO;
using System.Net;

public sealed class RES_V200_WeeklyMissionRewardNotify : IMessage
{
    public const int nMsgID = 129638938;
    private bool bSubMessageFlag;
    public bool isAllComplete;
    public uint rewardType;
    public uint rewardAmount;
    public int missionType;
    public int blockType;
    public int hyperType;
    /// <summary>
    /// The only variable-length field, so its size depends on its content under the encoding named
    /// in each call.
    /// </summary>
    public string targetLevelCondition;
    public int missionLevelRangeBegin;
    public int goal;

    public RES_V200_WeeklyMissionRewardNotify()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetBooleanLength(this.isAllComplete);

        nLength += Serializer.GetUIntLength(this.rewardType);

        nLength += Serializer.GetUIntLength(this.rewardAmount);

        nLength += Serializer.GetIntLength(this.missionType);

        nLength += Serializer.GetIntLength(this.blockType);

        nLength += Serializer.GetIntLength(this.hyperType);

        // The encoding name must match the one used by Save and Load, or the computed length would
        // not match the bytes written.
        nLength += Serializer.GetStringLength(this.targetLevelCondition, "utf-8");

        nLength += Serializer.GetIntLength(this.missionLevelRangeBegin);

        nLength += Serializer.GetIntLength(this.goal);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveBoolean(stream, this.isAllComplete);

        Serializer.SaveUInt(stream, this.rewardType);

        Serializer.SaveUInt(stream, this.rewardAmount);

        Serializer.SaveInt(stream, this.missionType);

        Serializer.SaveInt(stream, this.blockType);

        Serializer.SaveInt(stream, this.hyperType);

        // Every field after the string is found by how many bytes the string took, so the reader
        // must decode it with the same encoding.
        Serializer.SaveString(stream, this.targetLevelCondition, "utf-8");

        Serializer.SaveInt(stream, this.missionLevelRangeBegin);

        Serializer.SaveInt(stream, this.goal);

    }

    public override void Load(BinaryReader stream)
    {
        int nMessageID;

        if (!this.bSubMessageFlag)
        {
            nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                // Thrown before any field is read, so a failed load leaves all fields as they
                // were.
                throw new RENVIVIAException("RES_V200_WeeklyMissionRewardNotify.Load() - Invalid message identifier");
            }
        }

        this.isAllComplete = Serializer.LoadBoolean(stream);

        this.rewardType = Serializer.LoadUInt(stream);

        this.rewardAmount = Serializer.LoadUInt(stream);

        this.missionType = Serializer.LoadInt(stream);

        this.blockType = Serializer.LoadInt(stream);

        this.hyperType = Serializer.LoadInt(stream);

        this.targetLevelCondition = Serializer.LoadString(stream, "utf-8");

        this.missionLevelRangeBegin = Serializer.LoadInt(stream);

        this.goal = Serializer.LoadInt(stream);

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
