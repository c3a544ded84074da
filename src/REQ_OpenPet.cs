/// <summary>
/// Request message 10820 carrying a single long, nUserNo. Unless the sub-message flag is set, the
/// body is preceded by the identifier, written with HostToNetworkOrder so its four bytes go out
/// big-endian. GetLength adds that header's length, and Load reads the header back and rejects any
/// other value.
/// </summary>
public sealed class REQ_OpenPet : RENVIVIA.IMessage
{

    public const int nMsgID = 10820;

    private bool bSubMessageFlag;

    public long nUserNo;

    public REQ_OpenPet()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10820;
    }

    public override string GetName()
    {
        return "REQ_OpenPet";
    }

    /// <summary>
    /// Must equal the bytes Save writes: the header only when the flag is false, then the long.
    /// </summary>
    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10820);
        }
        num += RENVIVIA.Translator.Serializer.GetLongLength(this.nUserNo);
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10820));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.nUserNo);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            // Any value other than 10820 throws RENVIVIAException, and nUserNo is left as it was.
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10820;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_OpenPet.Load() - Invalid message identifier");
            }
        }
        this.nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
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
