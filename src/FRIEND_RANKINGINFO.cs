/*
 * Encodes one ranking entry as a binary message: an optional big-endian identifier, then nRank,
 * strFriendMid as UTF-8, nLevel, nMedals and remainGiveHPSec, each through Serializer. GetLength
 * sums the same fields that Save writes, and Load reads them back in identical order. Adding or
 * reordering a field therefore means changing all three methods together, or the sizes and byte
 * positions stop matching. bSubMessageFlag controls whether the identifier header is written and
 * checked.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class FRIEND_RANKINGINFO : RENVIVIA.IMessage
{
    public const int nMsgID = 190636970;

    /// <summary>
    /// Set through SetSubMessageFlag. When true, the four-byte identifier is neither counted,
    /// written nor verified, so the encoded form starts directly with nRank.
    /// </summary>
    private bool bSubMessageFlag;

    public ushort nRank;

    public string strFriendMid;

    public ushort nLevel;

    public ushort nMedals;

    public ushort remainGiveHPSec;

    public FRIEND_RANKINGINFO()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 190636970;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(190636970);
        }
        intLength += Serializer.GetUShortLength(this.nRank);
        intLength += Serializer.GetStringLength(this.strFriendMid, "utf-8");
        intLength += Serializer.GetUShortLength(this.nLevel);
        intLength += Serializer.GetUShortLength(this.nMedals);
        return intLength + Serializer.GetUShortLength(this.remainGiveHPSec);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(190636970));
        }
        Serializer.SaveUShort(stream, this.nRank);
        Serializer.SaveString(stream, this.strFriendMid, "utf-8");
        Serializer.SaveUShort(stream, this.nLevel);
        Serializer.SaveUShort(stream, this.nMedals);
        Serializer.SaveUShort(stream, this.remainGiveHPSec);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong identifier throws before any field is assigned, so a failed Load leaves the
            // earlier field values in place.
            if (num != 190636970)
            {
                throw new RENVIVIAException("FRIEND_RANKINGINFO.Load() - Invalid message identifier");
            }
        }
        // Fields are read in the exact order Save wrote them. Each ushort field holds 0 to 65535.
        this.nRank = Serializer.LoadUShort(stream);
        this.strFriendMid = Serializer.LoadString(stream, "utf-8");
        this.nLevel = Serializer.LoadUShort(stream);
        this.nMedals = Serializer.LoadUShort(stream);
        this.remainGiveHPSec = Serializer.LoadUShort(stream);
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
