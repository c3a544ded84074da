/*
 * Response message holding two ints, goal and count, written after the optional message ID in that
 * order and read back in the same order. GetLength sums the ID length, when present, and the two
 * int lengths, so all three methods must list the fields the same way.
 */
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;
using System.IO;
using System.Net;

public sealed class RES_LuckyBagLevelProgress : IMessage
{
    public const int nMsgID = 201317642;
    private bool bSubMessageFlag;
    public int goal;
    public int count;

    public RES_LuckyBagLevelProgress()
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

        // When the sub-message flag is set, the ID is not counted here, not written by Save and
        // not checked by Load.
        if (!this.bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }

        nLength += Serializer.GetIntLength(this.goal);

        nLength += Serializer.GetIntLength(this.count);

        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }

        Serializer.SaveInt(stream, this.goal);

        Serializer.SaveInt(stream, this.count);

    }

    public override void Load(BinaryReader stream)
    {
        int nMessageID;

        if (!this.bSubMessageFlag)
        {
            nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                // Thrown before goal or count are read, so those fields keep their previous
                // values.
                throw new RENVIVIAException("RES_LuckyBagLevelProgress.Load() - Invalid message identifier");
            }
        }

        this.goal = Serializer.LoadInt(stream);

        this.count = Serializer.LoadInt(stream);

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
