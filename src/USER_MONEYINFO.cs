/*
 * Encodes five signed numeric fields (int, short, short, int, then a byte) behind an optional
 * big-endian message identifier. GetLength, Save and Load visit these fields in the same order
 * with matching Serializer helpers, which keeps the byte layout consistent between writer and
 * reader. When bSubMessageFlag is false, Load checks the identifier and throws RENVIVIAException
 * on a mismatch.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class USER_MONEYINFO : RENVIVIA.IMessage
{
    public const int nMsgID = 124178042;

    /// <summary>
    /// Shared by all three encoding methods to include or skip the identifier header. Writer and
    /// reader must use the same value.
    /// </summary>
    private bool bSubMessageFlag;

    public int nRuby;

    public short nHeart;

    public short nRestoreHeartTime;

    public int nFriendsCoin;

    public byte nMailCount;

    public USER_MONEYINFO()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 124178042;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(124178042);
        }
        intLength += Serializer.GetIntLength(this.nRuby);
        intLength += Serializer.GetShortLength(this.nHeart);
        intLength += Serializer.GetShortLength(this.nRestoreHeartTime);
        intLength += Serializer.GetIntLength(this.nFriendsCoin);
        return intLength + Serializer.GetByteLength(this.nMailCount);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(124178042));
        }
        // Each Save helper pairs with the Load helper of the same type below. Changing nHeart to
        // int, for example, requires updating GetShortLength, SaveShort and LoadShort together.
        Serializer.SaveInt(stream, this.nRuby);
        Serializer.SaveShort(stream, this.nHeart);
        Serializer.SaveShort(stream, this.nRestoreHeartTime);
        Serializer.SaveInt(stream, this.nFriendsCoin);
        Serializer.SaveByte(stream, this.nMailCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 124178042)
            {
                throw new RENVIVIAException("USER_MONEYINFO.Load() - Invalid message identifier");
            }
        }
        this.nRuby = Serializer.LoadInt(stream);
        this.nHeart = Serializer.LoadShort(stream);
        this.nRestoreHeartTime = Serializer.LoadShort(stream);
        this.nFriendsCoin = Serializer.LoadInt(stream);
        // nMailCount is read last and as a single byte, so its range is 0 to 255.
        this.nMailCount = Serializer.LoadByte(stream);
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
