/*
 * Serializes a ranking entry carrying two longs, id and scoreValue, then minimonId, the isNPC
 * flag, rewardType and rewardAmount. Unless the sub-message flag is set, the fields are preceded
 * by nMsgID in big-endian order, which Load checks before reading anything. GetLength, Save and
 * Load use the same header condition and field order, so the flag must agree on both ends.
 */
using RENVIVIA;

public sealed class XDRNPCRankingComponent : IMessage
{
    public const int nMsgID = 171510330;

    private bool bSubMessageFlag = false;

    public long id;
    public long scoreValue;
    public int minimonId;
    public bool isNPC;
    public int rewardType;
    public int rewardAmount;


    public XDRNPCRankingComponent()
    {
        
    }


    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int len = 0;

        // Header size is added only in the case where Save emits the header.
        if (!this.bSubMessageFlag)
            len += Translator.Serializer.GetIntLength(nMsgID);

        

        len += Translator.Serializer.GetLongLength(this.id);
        
        len += Translator.Serializer.GetLongLength(this.scoreValue);
        
        len += Translator.Serializer.GetIntLength(this.minimonId);
        
        // The boolean sits between two ints, so its encoded size decides where rewardType begins.
        len += Translator.Serializer.GetBooleanLength(this.isNPC);
        
        len += Translator.Serializer.GetIntLength(this.rewardType);
        
        len += Translator.Serializer.GetIntLength(this.rewardAmount);
        

        return len;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        
        Translator.Serializer.SaveLong(stream, this.id);
        
        Translator.Serializer.SaveLong(stream, this.scoreValue);
        
        Translator.Serializer.SaveInt(stream, this.minimonId);
        
        Translator.Serializer.SaveBoolean(stream, this.isNPC);
        
        Translator.Serializer.SaveInt(stream, this.rewardType);
        
        Translator.Serializer.SaveInt(stream, this.rewardAmount);
        
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // This local id is the header value only; the long field is assigned through this.id
            // below.
            int id = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong identifier aborts the read before any field is assigned.
            if (id != nMsgID)
                throw new RENVIVIAException("XDRNPCRankingComponent.Load() - Invalid message identifier");
        }

        

        this.id = Translator.Serializer.LoadLong(stream);

        this.scoreValue = Translator.Serializer.LoadLong(stream);

        this.minimonId = Translator.Serializer.LoadInt(stream);

        // The boolean is read in the same slot Save writes it; reading it later would misplace the
        // reward values.
        this.isNPC = Translator.Serializer.LoadBoolean(stream);

        this.rewardType = Translator.Serializer.LoadInt(stream);

        this.rewardAmount = Translator.Serializer.LoadInt(stream);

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
