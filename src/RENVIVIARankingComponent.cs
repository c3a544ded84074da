/*
 * Serializes a ranking entry as two longs, id then scoreValue. Unless the sub-message flag is set,
 * it is prefixed by nMsgID in big-endian order. GetLength, Save and Load share that header
 * condition, so the flag must be set identically on both ends before any of them is called.
 */
using RENVIVIA;

public sealed class RENVIVIARankingComponent : IMessage
{
    public const int nMsgID = 152358842;

    private bool bSubMessageFlag = false;

    public long id;
    public long scoreValue;


    public RENVIVIARankingComponent()
    {
        
    }


    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int len = 0;

        // The header term appears only when Save will write it, keeping the reported length equal
        // to the bytes produced.
        if (!this.bSubMessageFlag)
            len += Translator.Serializer.GetIntLength(nMsgID);

        

        len += Translator.Serializer.GetLongLength(this.id);
        
        len += Translator.Serializer.GetLongLength(this.scoreValue);
        

        return len;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        
        Translator.Serializer.SaveLong(stream, this.id);
        
        Translator.Serializer.SaveLong(stream, this.scoreValue);
        
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // This local id holds only the header value and hides the field; the field itself is
            // assigned through this.id below.
            int id = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before any field is read, so the object is left unchanged.
            if (id != nMsgID)
                throw new RENVIVIAException("RENVIVIARankingComponent.Load() - Invalid message identifier");
        }

        

        this.id = Translator.Serializer.LoadLong(stream);

        this.scoreValue = Translator.Serializer.LoadLong(stream);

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
