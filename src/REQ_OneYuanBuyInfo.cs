/*
 * Defines a request message with ID 0x2C2E whose body is a single 64-bit user number. GetLength,
 * Save and Load each handle an optional leading four-byte big-endian ID followed by that long.
 * Setting the sub-message flag before the call drops the ID from all three.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_OneYuanBuyInfo : IMessage
{
    public long userNo;
    public const int nMsgID = 0x2C2E;
    private bool bSubMessageFlag;

    public REQ_OneYuanBuyInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x2C2E;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x2C2E);
        }
        return (intLength + Serializer.GetLongLength(this.userNo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The stream is rejected if the leading ID, converted from network byte order, is not
            // 0x2C2E, and userNo is then left unchanged.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x2C2E)
            {
                throw new RENVIVIAException("REQ_OneYuanBuyInfo.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(0x2C2E));
        }
        Serializer.SaveLong(stream, this.userNo);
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
