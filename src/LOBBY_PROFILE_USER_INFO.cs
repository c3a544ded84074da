/*
 * Serializes a lobby profile record: a UTF-8 string, two ints and a nested minimon message. Unless
 * the sub-message flag is set, Save prefixes nMsgID in big-endian order, Load requires that prefix
 * before reading any field, and GetLength counts it under the same condition. The flag must
 * therefore hold the same value on the writing and reading side, and be set before any of the
 * three calls. Otherwise every field is read from a position shifted by the header size.
 */
using RENVIVIA;

public sealed class LOBBY_PROFILE_USER_INFO : IMessage
{
    public const int nMsgID = 102666538;

    private bool bSubMessageFlag = false;

    public string mid;
    public int level;
    public int goldMedalCount;
    public LOBBY_PROFILE_MINIMON_INFO minimonInfo;


    public LOBBY_PROFILE_USER_INFO()
    {
        // Load passes this existing object to LoadMessage rather than assigning a result, so the
        // instance must exist before Load runs.
        this.minimonInfo = new LOBBY_PROFILE_MINIMON_INFO();
        
    }


    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int len = 0;

        // Header bytes are counted only in the case where Save actually writes them.
        if (!this.bSubMessageFlag)
            len += Translator.Serializer.GetIntLength(nMsgID);

        len += Translator.Serializer.GetStringLength(this.mid, "utf-8");
        
        len += Translator.Serializer.GetIntLength(this.level);
        
        len += Translator.Serializer.GetIntLength(this.goldMedalCount);
        
        len += Translator.Serializer.GetMessageLength(this.minimonInfo);
        

        return len;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

        Translator.Serializer.SaveString(stream, this.mid, "utf-8");
        
        Translator.Serializer.SaveInt(stream, this.level);
        
        Translator.Serializer.SaveInt(stream, this.goldMedalCount);
        
        Translator.Serializer.SaveMessage(stream, this.minimonInfo);
        
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The id is read as big-endian and converted back; any other value aborts the read
            // with an RENVIVIAException.
            int id = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (id != nMsgID)
                throw new RENVIVIAException("LOBBY_PROFILE_USER_INFO.Load() - Invalid message identifier");
        }

        this.mid = Translator.Serializer.LoadString(stream, "utf-8");

        this.level = Translator.Serializer.LoadInt(stream);

        this.goldMedalCount = Translator.Serializer.LoadInt(stream);

        // The nested message is filled in place after the three scalar fields, mirroring its
        // position in Save.
        Translator.Serializer.LoadMessage(stream, this.minimonInfo);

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
