/// <summary>
/// Request message 10824 whose body is nUserNo followed by pet_id. Save writes them in that order
/// after the optional identifier header, and Load reads them back in the same order. GetLength sums
/// the header, the long and the short, so adding a field means changing all three methods at the
/// same position.
/// </summary>
public sealed class REQ_SelectPet : RENVIVIA.IMessage
{

    public const int nMsgID = 10824;

    private bool bSubMessageFlag;

    public long nUserNo;

    /// <summary>
    /// Written as a short after nUserNo; reordering the two would make the other side misread both.
    /// </summary>
    public short pet_id;

    public REQ_SelectPet()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10824;
    }

    public override string GetName()
    {
        return "REQ_SelectPet";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10824);
        }
        num += RENVIVIA.Translator.Serializer.GetLongLength(this.nUserNo);
        num += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_id);
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10824));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.nUserNo);
        RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_id);
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            // When the flag is false, the first four bytes must decode to 10824; otherwise
            // RENVIVIAException is thrown and neither field is loaded.
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10824;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_SelectPet.Load() - Invalid message identifier");
            }
        }
        this.nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        this.pet_id = RENVIVIA.Translator.Serializer.LoadShort(stream);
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
