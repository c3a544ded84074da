/*
 * Four message classes, two REQ_/RES_ pairs, define the binary layout for abandoning or giving up
 * a level, each implementing RENVIVIA.IMessage. Save writes an optional four-byte identifier
 * header in network byte order, then each field through Serializer. Load reads the same items in
 * the same order and rejects a stream whose header is not this class's ID. GetLength adds up the
 * same items so a caller can size the output. The private sub-message flag decides, alike in all
 * three, whether the header is present, and every method first hands the whole call to its static
 * XLua.DelegateBridge when that field is set.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;


/// <summary>
/// The body after the optional header is levelNo followed by reason, both ints, in that order on
/// the wire.
/// </summary>
public sealed class REQ_LevelAbandon : RENVIVIA.IMessage
{
    /// <summary>
    /// The fallback equals nMsgID, and the hex literal that Save writes and Load checks is the same
    /// number (73805914 is 0x466305A), so these three places must change together.
    /// </summary>
    public override int GetID()
    {
        // Copying the static bridge into a local before the null test means the test and the call
        // use the same reference even if the field is reassigned in between.
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            return 73805914;
        }
    }

    /// <summary>
    /// Sums the items in the order Save writes them: the header only while the sub-message flag is
    /// clear, then levelNo, then reason; a field added to Save and Load but not here makes the
    /// reported length differ from the bytes written.
    /// </summary>
    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0x466305a);
            }
            num += Serializer.GetIntLength(this.levelNo);
            return (num + Serializer.GetIntLength(this.reason));
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                // HostToNetworkOrder swaps the ID to big-endian and BinaryWriter.Write(int) then
                // emits four bytes, so the header reaches the stream most-significant byte first
                // on any machine.
                stream.Write(IPAddress.HostToNetworkOrder(0x466305a));
            }
            // Load reads levelNo before reason, so swapping these two lines here alone would swap
            // the two values on the receiving side.
            Serializer.SaveInt(stream, this.levelNo);
            Serializer.SaveInt(stream, this.reason);
        }
    }

    /// <summary>
    /// Call this before Save, Load or GetLength, and set it the same way on both ends: with the
    /// flag set no header is written or expected, so a mismatch makes Load misread the first four
    /// bytes.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    /// <summary>
    /// One static bridge per method plus one for the constructor; while a field is null, its method
    /// runs the built-in code below it.
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    /// <summary>
    /// Public copy of the identifier, equal to what GetID returns when no bridge is set.
    /// </summary>
    public const int nMsgID = 73805914;
    /// <summary>
    /// False means the four-byte ID header is counted, written and checked; true means the message
    /// is handled as bare fields.
    /// </summary>
    private bool bSubMessageFlag;
    [ElementProperty]
    public int levelNo;
    [ElementProperty]
    public int reason;

    public REQ_LevelAbandon()
    {
        // The flag is cleared before the constructor bridge runs, so a bridge starts from a
        // message that carries its header by default.
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    /// <summary>
    /// Reads the header only while the sub-message flag is clear, then the two ints in the order
    /// Save wrote them.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                // NetworkToHostOrder undoes the swap done in Save; on a mismatch the exception is
                // thrown before any field is read, so levelNo and reason keep their earlier
                // values.
                int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (num != 0x466305a)
                {
                    throw new RENVIVIAException("REQ_LevelAbandon.Load() - Invalid message identifier");
                }
            }
            this.levelNo = Serializer.LoadInt(stream);
            this.reason = Serializer.LoadInt(stream);
        }
    }

    /// <summary>
    /// Reports the flag that SetSubMessageFlag stored, or the bridge's answer when one is set.
    /// </summary>
    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}

/// <summary>
/// The body after the optional header is a single int, resultCode.
/// </summary>
public sealed class RES_LevelAbandon : RENVIVIA.IMessage
{
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            // Same value as nMsgID and as the hex literal below (115279834 is 0x6DF07DA).
            return 115279834;
        }
    }

    /// <summary>
    /// With the sub-message flag set, the result is only resultCode's length, because the header is
    /// skipped.
    /// </summary>
    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0x6df07da);
            }
            return (num + Serializer.GetIntLength(this.resultCode));
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                // Same big-endian header as in the request, only with this class's identifier.
                stream.Write(IPAddress.HostToNetworkOrder(0x6df07da));
            }
            Serializer.SaveInt(stream, this.resultCode);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public const int nMsgID = 115279834;
    private bool bSubMessageFlag;
    [ElementProperty]
    public int resultCode;

    public RES_LevelAbandon()
    {
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override void Load(BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A stream holding any other message's header is refused here rather than having
                // its first field read as resultCode.
                if (num != 0x6df07da)
                {
                    throw new RENVIVIAException("RES_LevelAbandon.Load() - Invalid message identifier");
                }
            }
            this.resultCode = Serializer.LoadInt(stream);
        }
    }

    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}

/// <summary>
/// The body is levelNo, reason, txId as a long, and finally the nested inGameStat message, in that
/// order.
/// </summary>
public sealed class REQ_V200_GiveUp : RENVIVIA.IMessage
{
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            // Same value as nMsgID and the hex literal below (23967658 is 0x16DB7AA).
            return 23967658;
        }
    }

    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0x16db7aa);
            }
            num += Serializer.GetIntLength(this.levelNo);
            num += Serializer.GetIntLength(this.reason);
            num += Serializer.GetLongLength(this.txId);
            // The nested message's share comes from Serializer.GetMessageLength, so the total
            // changes with whatever inGameStat holds.
            return (num + Serializer.GetMessageLength(this.inGameStat));
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(0x16db7aa));
            }
            Serializer.SaveInt(stream, this.levelNo);
            Serializer.SaveInt(stream, this.reason);
            Serializer.SaveLong(stream, this.txId);
            // inGameStat goes last, and Load reads it last as well.
            Serializer.SaveMessage(stream, this.inGameStat);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public const int nMsgID = 23967658;
    private bool bSubMessageFlag;
    [ElementProperty]
    public int levelNo;
    [ElementProperty]
    public int reason;
    [ElementProperty]
    public long txId;
    [ElementProperty, ElementClassType(typeof(RENVIVIAInGameStat))]
    public RENVIVIAInGameStat inGameStat;

    public REQ_V200_GiveUp()
    {
        // Created first so GetLength, Save and Load always have an object; Load passes this
        // instance to LoadMessage instead of assigning a new one.
        this.inGameStat = new RENVIVIAInGameStat();
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override void Load(BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (num != 0x16db7aa)
                {
                    throw new RENVIVIAException("REQ_V200_GiveUp.Load() - Invalid message identifier");
                }
            }
            this.levelNo = Serializer.LoadInt(stream);
            this.reason = Serializer.LoadInt(stream);
            this.txId = Serializer.LoadLong(stream);
            // The nested message is filled in the existing inGameStat object, after the three
            // plain fields have been read.
            Serializer.LoadMessage(stream, this.inGameStat);
        }
    }

    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}

/// <summary>
/// The body after the optional header is only resultCode.
/// </summary>
public sealed class RES_V200_GiveUp : RENVIVIA.IMessage
{
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix_GetID = __Hotfix0_GetID;
        if (__Hotfix_GetID != null)
        {
            return __Hotfix_GetID.__Gen_Delegate_Imp8(this);
        }
        else
        {
            // Same value as nMsgID and the hex literal below (12390634 is 0xBD10EA).
            return 12390634;
        }
    }

    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix_GetLength = __Hotfix0_GetLength;
        if (__Hotfix_GetLength != null)
        {
            return __Hotfix_GetLength.__Gen_Delegate_Imp8(this);
        }
        else
        {
            int num = 0;
            if (!this.bSubMessageFlag)
            {
                num += Serializer.GetIntLength(0xbd10ea);
            }
            return (num + Serializer.GetIntLength(this.resultCode));
        }
    }

    public override void Save(BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix_Save = __Hotfix0_Save;
        if (__Hotfix_Save != null)
        {
            __Hotfix_Save.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(0xbd10ea));
            }
            Serializer.SaveInt(stream, this.resultCode);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix_SetSubMessageFlag = __Hotfix0_SetSubMessageFlag;
        if (__Hotfix_SetSubMessageFlag != null)
        {
            __Hotfix_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
        }
        else
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    }

    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public const int nMsgID = 12390634;
    private bool bSubMessageFlag;
    [ElementProperty]
    public int resultCode;

    public RES_V200_GiveUp()
    {
        this.bSubMessageFlag = false;
        XLua.DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
        if (__Hotfix_ctor != null)
        {
            __Hotfix_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override void Load(BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix_Load = __Hotfix0_Load;
        if (__Hotfix_Load != null)
        {
            __Hotfix_Load.__Gen_Delegate_Imp14(this, stream);
        }
        else
        {
            if (!this.bSubMessageFlag)
            {
                int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A header that differs from this class's ID throws before resultCode is touched.
                if (num != 0xbd10ea)
                {
                    throw new RENVIVIAException("RES_V200_GiveUp.Load() - Invalid message identifier");
                }
            }
            this.resultCode = Serializer.LoadInt(stream);
        }
    }

    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix_GetSubMessageFlag = __Hotfix0_GetSubMessageFlag;
        if (__Hotfix_GetSubMessageFlag != null)
        {
            return __Hotfix_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        else
        {
            return this.bSubMessageFlag;
        }
    }
}
