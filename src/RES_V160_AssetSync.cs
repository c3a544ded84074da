/*
 * Carries seven values as a response message: four ints, two longs and a boolean. GetLength, Save
 * and Load walk them in one fixed order after an optional message identifier. A field added,
 * removed or moved in one method must be changed in the other two, or every later field is
 * misread. The sub-message flag decides whether the identifier is present. It must be set before
 * these calls and agree between writer and reader. All field sizes come from the Serializer, so
 * GetLength stays consistent with what Save writes.
 */
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class RES_V160_AssetSync : RENVIVIA.IMessage
{
    public const int nMsgID = 174768554;
    private bool bSubMessageFlag;

    public int ruby;
    public int heart;
    public int mailCount;
    public int friendCoin;
    public long heartReaminTime;
    public bool isTimeBaseHeartEnabled;
    public long moveBuffRemainTime;

    public RES_V160_AssetSync()
    {
        // Only the flag is set. All seven fields start at their defaults, zero or false, until
        // Load or the caller assigns them.
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 174768554;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(174768554);
        }

        length += RENVIVIA.Translator.Serializer.GetIntLength(this.ruby);
        length += RENVIVIA.Translator.Serializer.GetIntLength(this.heart);
        length += RENVIVIA.Translator.Serializer.GetIntLength(this.mailCount);
        length += RENVIVIA.Translator.Serializer.GetIntLength(this.friendCoin);
        length += RENVIVIA.Translator.Serializer.GetLongLength(this.heartReaminTime);
        // The boolean's size comes from the Serializer rather than being assumed, so the total
        // matches whatever width SaveBoolean writes.
        length += RENVIVIA.Translator.Serializer.GetBooleanLength(this.isTimeBaseHeartEnabled);
        length += RENVIVIA.Translator.Serializer.GetLongLength(this.moveBuffRemainTime);
        return length;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(174768554));
        }

        // This is the order on the wire; Load reads the fields in this same order.
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.ruby);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.heart);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.mailCount);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.friendCoin);
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.heartReaminTime);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.isTimeBaseHeartEnabled);
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.moveBuffRemainTime);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched identifier throws before any field is assigned, so the object keeps its
            // previous values.
            if (nMsgId != 174768554)
            {
                throw new RENVIVIA.RENVIVIAException("RES_V160_AssetSync.Load() - Invalid message identifier");
            }
        }

        this.ruby = RENVIVIA.Translator.Serializer.LoadInt(stream);
        this.heart = RENVIVIA.Translator.Serializer.LoadInt(stream);
        this.mailCount = RENVIVIA.Translator.Serializer.LoadInt(stream);
        this.friendCoin = RENVIVIA.Translator.Serializer.LoadInt(stream);
        this.heartReaminTime = RENVIVIA.Translator.Serializer.LoadLong(stream);
        // The boolean sits between the two longs, so this read must stay in this position for
        // moveBuffRemainTime to line up.
        this.isTimeBaseHeartEnabled = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        this.moveBuffRemainTime = RENVIVIA.Translator.Serializer.LoadLong(stream);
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
