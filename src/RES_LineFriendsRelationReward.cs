/*
 * Carries three unsigned values as a response message: an error code, a reward type and an amount.
 * GetLength, Save and Load handle them in the same fixed order after an optional message
 * identifier, so reordering one method without the others shifts every field. The sub-message
 * flag, set beforehand through SetSubMessageFlag, decides whether that identifier is written,
 * counted and expected.
 */
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class RES_LineFriendsRelationReward : RENVIVIA.IMessage
{
    public const int nMsgID = 229312522;
    private bool bSubMessageFlag;

    public uint nErrCode;
    public CommonRewardType rewardType;
    public uint amount;

    public RES_LineFriendsRelationReward()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 229312522;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(229312522);
        }

        length += RENVIVIA.Translator.Serializer.GetUIntLength(this.nErrCode);
        // The enum travels as a uint, so its size is measured on the converted value, the same one
        // Save writes.
        length += RENVIVIA.Translator.Serializer.GetUIntLength((uint)this.rewardType);
        length += RENVIVIA.Translator.Serializer.GetUIntLength(this.amount);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(229312522));
        }

        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.nErrCode);
        // Order matters: nErrCode, then rewardType, then amount. Load reads them back in exactly
        // this sequence.
        RENVIVIA.Translator.Serializer.SaveUInt(stream, (uint)this.rewardType);
        RENVIVIA.Translator.Serializer.SaveUInt(stream, this.amount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != 229312522)
            {
                throw new RENVIVIA.RENVIVIAException("RES_LineFriendsRelationReward.Load() - Invalid message identifier");
            }
        }

        this.nErrCode = RENVIVIA.Translator.Serializer.LoadUInt(stream);
        // The cast accepts any uint, so a value with no named CommonRewardType member still loads
        // without an error.
        this.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadUInt(stream);
        this.amount = RENVIVIA.Translator.Serializer.LoadUInt(stream);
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
