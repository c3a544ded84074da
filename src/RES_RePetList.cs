/// <summary>
/// Response message 10822 carrying petList, a list of PetSelectorBean entries. After the optional
/// identifier, Save writes the entry count as one byte and then each entry through its own Save.
/// Load reads that byte and builds that many new entries with their Load, and GetLength adds one
/// byte plus each entry's GetLength.
/// </summary>
public sealed class RES_RePetList : RENVIVIA.IMessage
{

    public const int nMsgID = 10822;

    private bool bSubMessageFlag;

    /// <summary>
    /// Starts null, so it must be assigned before GetLength or Save; Load always replaces it with a
    /// new list.
    /// </summary>
    public System.Collections.Generic.List<PetSelectorBean> petList;

    public RES_RePetList()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10822;
    }

    public override string GetName()
    {
        return "RES_RePetList";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10822);
        }
        // One byte for the count that Save writes with SaveByte.
        num++;
        int count = this.petList.Count;
        for (int i = 0; i < count; i++)
        {
            num += this.petList[i].GetLength();
        }
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10822));
        }
        int count = this.petList.Count;
        // The cast keeps only the low 8 bits, so at most 255 entries fit; a list of 256 would
        // write a count of 0 and the receiver would load none.
        RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)count);
        for (int i = 0; i < count; i++)
        {
            this.petList[i].Save(stream);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10822;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("RES_RePetList.Load() - Invalid message identifier");
            }
        }
        int num2 = (int)RENVIVIA.Translator.Serializer.LoadByte(stream);
        this.petList = new System.Collections.Generic.List<PetSelectorBean>();
        for (int i = 0; i < num2; i++)
        {
            PetSelectorBean petSelectorBean = new PetSelectorBean();
            petSelectorBean.Load(stream);
            this.petList.Add(petSelectorBean);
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
