/// <summary>
/// Response message 10821 with an empty body. Its only wire content is the identifier, written in
/// network byte order, counted by GetLength and verified by Load. Even that is skipped in all three
/// methods once the sub-message flag has been set.
/// </summary>
public sealed class RES_OpenPet : RENVIVIA.IMessage
{

    public const int nMsgID = 10821;

    private bool bSubMessageFlag;

    public RES_OpenPet()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10821;
    }

    public override string GetName()
    {
        return "RES_OpenPet";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10821);
        }
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            // HostToNetworkOrder puts 10821 into big-endian byte order before BinaryWriter writes
            // the four bytes.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10821));
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10821;
            if (flag2)
            {
                // Thrown when the decoded identifier differs from 10821.
                throw new RENVIVIA.RENVIVIAException("RES_OpenPet.Load() - Invalid message identifier");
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
