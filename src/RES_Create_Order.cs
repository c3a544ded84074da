/// <summary>
/// Reply to REQ_Create_Order carrying error, goodsId and orderNo. It has no serverId, unlike the
/// V236 reply.
/// </summary>
public sealed class RES_Create_Order : RENVIVIA.IMessage
{
    #region 0x0B1BCCE1L properties
    /// <summary>
    /// ID the message
    /// </summary>
    public const int nMsgID = 186371297; // 0x0B1BCCE1
    #endregion
    #region 0x0B1BCCE1L fields
    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// variable error
    /// </summary>
    public int error;
    /// <summary>
    /// variable goodsId
    /// </summary>
    public string goodsId;
    /// <summary>
    /// variable orderNo
    /// </summary>
    public long orderNo;
    /// <summary>
    /// Hotfix bridges
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    /// <summary>
    /// While a bridge is set, the patched script replaces its method in full.
    /// </summary>
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    #endregion
    #region 0x0B1BCCE1L constructors / destructor / method

    /// <summary>
    /// Initializes a new instance of the RES_Create_Order class
    /// </summary>    
    public RES_Create_Order()
    {
        // goodsId starts empty so that the length and the saved output are defined before any
        // Load.
        goodsId = string.Empty;
        bSubMessageFlag = false;
        #region 0x0B1BCCE1L constructor
        // The bridge is read into a local once, so the check and the call use the same value.
        XLua.DelegateBridge __Hotfix0_ctor = _c__Hotfix0_ctor;
        if (__Hotfix0_ctor != null)
        {
            __Hotfix0_ctor.__Gen_Delegate_Imp7(this);
            return;
        }
        #endregion
    }

    /// <summary>
    /// ID the message
    /// </summary>
    /// <note>
    ///	This function is a shortcut of the public constant nMsgID
    /// </note>
    /// <returns>A value ID</returns>
    /// <!-- protonet id="nMsgID" type="const" repeat="0" / -->
    public override int GetID()
    {
        XLua.DelegateBridge __Hotfix0_GetID = RES_Create_Order.__Hotfix0_GetID;
        if (__Hotfix0_GetID != null)
        {
            return __Hotfix0_GetID.__Gen_Delegate_Imp8(this);
        }
        return nMsgID;
    }

    /// <summary>
    /// Gets the length of the current message
    /// </summary>
    /// <returns>The total length in bytes of the message</returns>
    /// <!-- protonet generator="get_length()" / -->
    public override int GetLength()
    {
        XLua.DelegateBridge __Hotfix0_GetLength = RES_Create_Order.__Hotfix0_GetLength;
        if (__Hotfix0_GetLength != null)
        {
            return __Hotfix0_GetLength.__Gen_Delegate_Imp8(this);
        }
        int nLength = 0;
        // A sub message leaves out the four id bytes, and Save and Load must skip them too, or the
        // offsets will drift.
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // error is counted and written unconditionally, so the layout is the same whatever the
        // outcome.
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(error);
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(goodsId);
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(orderNo);
        return nLength;
    }

    /// <summary>
    /// Function that is used to serialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryWriter containing the serialize data message</param>
    public override void Save(System.IO.BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix0_Save = RES_Create_Order.__Hotfix0_Save;
        if (__Hotfix0_Save != null)
        {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return ;
        }
        if (!bSubMessageFlag)
        {
            // The id is written big-endian so that both ends agree regardless of host endianness.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, error);
        RENVIVIA.Translator.Serializer.SaveString(stream, goodsId);
        RENVIVIA.Translator.Serializer.SaveLong(stream, orderNo);
    }

    /// <summary>
    /// Function that is used to deserialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryReader containing the data message</param>
    public override void Load(System.IO.BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix0_Load = RES_Create_Order.__Hotfix0_Load;
        if (__Hotfix0_Load != null)
        {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag)
        {
            // The id is checked before any field is read, so a message of the wrong type is
            // rejected without being partly loaded.
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_Create_Order.Load() - Invalid message identifier");
            }
        }
        // The fields are read in the same order Save writes them. Reordering them would shift
        // every later value.
        error = RENVIVIA.Translator.Serializer.LoadInt(stream);
        goodsId = RENVIVIA.Translator.Serializer.LoadString(stream);
        orderNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
    }


    /// <summary>
    /// Set if sub message flag.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = RES_Create_Order.__Hotfix0_SetSubMessageFlag;
        if (__Hotfix0_SetSubMessageFlag != null)
        {
            __Hotfix0_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
            return;
        }
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// Get if sub message flag.
    /// </summary>
    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = RES_Create_Order.__Hotfix0_GetSubMessageFlag;
        if (__Hotfix0_GetSubMessageFlag != null)
        {
            return __Hotfix0_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
    #endregion
}
