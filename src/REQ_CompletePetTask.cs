/// <summary>
/// Request message 10848 whose body is one long, nUserNo. While the sub-message flag is false,
/// which is the constructor's default, Save writes the identifier as a big-endian 4-byte int ahead
/// of the body, GetLength counts it, and Load reads and checks it. With the flag true, all three
/// skip the identifier, so both sides must agree on the flag.
/// </summary>
public sealed class REQ_CompletePetTask : RENVIVIA.IMessage
{

    public const int nMsgID = 10848;

    /// <summary>
    /// Set through SetSubMessageFlag before GetLength, Save or Load; it decides whether the 4-byte
    /// identifier header is present.
    /// </summary>
    private bool bSubMessageFlag;

    public long nUserNo;

    public REQ_CompletePetTask()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10848;
    }

    public override string GetName()
    {
        return "REQ_CompletePetTask";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10848);
        }
        num += RENVIVIA.Translator.Serializer.GetLongLength(this.nUserNo);
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10848));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.nUserNo);
    }

    /// <summary>
    /// A mismatched identifier throws RENVIVIAException before nUserNo is read, which leaves the
    /// field unchanged.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10848;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_CompletePetTask.Load() - Invalid message identifier");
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
