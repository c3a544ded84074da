/// <summary>
/// Response message 10849 that carries no fields, only its identifier. GetLength, Save and Load
/// each handle the 4-byte big-endian identifier only while the sub-message flag is false, which it
/// is after construction. Once SetSubMessageFlag(true) is called, all three leave the stream alone
/// and GetLength returns 0.
/// </summary>
public sealed class RES_CompletePetTask : RENVIVIA.IMessage
{

    public const int nMsgID = 10849;

    private bool bSubMessageFlag;

    public RES_CompletePetTask()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10849;
    }

    public override string GetName()
    {
        return "RES_CompletePetTask";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10849);
        }
        // Counts only the identifier, since nothing follows it in Save.
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10849));
        }
    }

    /// <summary>
    /// Nothing is read after the identifier; a mismatch throws an RENVIVIAException.
    /// </summary>
    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            // The four bytes are consumed whatever they hold, so the stream advances even when the
            // check fails.
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10849;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("RES_CompletePetTaskRES_CompletePetTask.Load() - Invalid message identifier");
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
