/// <summary>
/// Request message 10850 with an empty body: it consists only of its identifier, and only while the
/// sub-message flag is false. With the flag set, GetLength returns 0, Save writes nothing and Load
/// reads nothing.
/// </summary>
public sealed class REQ_RePetList : RENVIVIA.IMessage
{

    public const int nMsgID = 10850;

    private bool bSubMessageFlag;

    public REQ_RePetList()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10850;
    }

    public override string GetName()
    {
        return "REQ_RePetList";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10850);
        }
        // Returns just the header length, or 0 when the flag is set.
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10850));
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            // Reads four bytes, converts them from network order and throws RENVIVIAException
            // unless they give 10850.
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10850;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_RePetList.Load() - Invalid message identifier");
            }
        }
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
