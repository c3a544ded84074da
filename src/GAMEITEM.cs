/*
 * Encodes an item as nItemCode, nItemType and nItemCount behind an optional big-endian message
 * identifier. GAMEGOODS nests an instance of it and measures, writes and reads it through
 * Serializer's message helpers. GetLength, Save and Load share the field order uint, ushort, uint.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class GAMEITEM : RENVIVIA.IMessage
{
    public const int nMsgID = 236149018;

    /// <summary>
    /// Decides whether the four-byte identifier is part of the encoding. It must match between Save
    /// and Load.
    /// </summary>
    private bool bSubMessageFlag;

    public uint nItemCode;

    public ushort nItemType;

    public uint nItemCount;

    public GAMEITEM()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 236149018;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(236149018);
        }
        intLength += Serializer.GetUIntLength(this.nItemCode);
        intLength += Serializer.GetUShortLength(this.nItemType);
        return intLength + Serializer.GetUIntLength(this.nItemCount);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(236149018));
        }
        Serializer.SaveUInt(stream, this.nItemCode);
        Serializer.SaveUShort(stream, this.nItemType);
        Serializer.SaveUInt(stream, this.nItemCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // NetworkToHostOrder reverses the big-endian conversion that Save applied, so the
            // comparison with the constant also works on a little-endian host.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 236149018)
            {
                throw new RENVIVIAException("GAMEITEM.Load() - Invalid message identifier");
            }
        }
        this.nItemCode = Serializer.LoadUInt(stream);
        this.nItemType = Serializer.LoadUShort(stream);
        this.nItemCount = Serializer.LoadUInt(stream);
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
