/// <summary>
/// Reply to REQ_Create_Order_V236. Its id is one above the request id, and it adds serverId after
/// the fields of the older RES_Create_Order.
/// </summary>
public sealed class RES_Create_Order_V236 : RENVIVIA.IMessage
{
    #region 0x000029AFL properties
    /// <summary>
    /// ID the message
    /// </summary>
    public const int nMsgID = 10671; // 0x000029AF
    #endregion
    #region 0x000029AFL fields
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
    /// variable serverId
    /// </summary>
    public string serverId;
    /// <summary>
    /// Hotfix bridges
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    /// <summary>
    /// A null bridge means the built-in method runs. A set bridge handles the call alone and the
    /// rest of the method is skipped.
    /// </summary>
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    #endregion
    #region 0x000029AFL constructors / destructor / method

    /// <summary>
    /// Initializes a new instance of the RES_Create_Order_V236 class
    /// </summary>    
    public RES_Create_Order_V236()
    {
        // Both strings start empty rather than null, so an unloaded reply can still be measured
        // and saved.
        goodsId = string.Empty;
        serverId = string.Empty;
        bSubMessageFlag = false;
        #region 0x000029AFL constructor
        // The bridge is copied into a local first, so the check and the call see the same
        // delegate.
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
        XLua.DelegateBridge __Hotfix0_GetID = RES_Create_Order_V236.__Hotfix0_GetID;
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
        XLua.DelegateBridge __Hotfix0_GetLength = RES_Create_Order_V236.__Hotfix0_GetLength;
        if (__Hotfix0_GetLength != null)
        {
            return __Hotfix0_GetLength.__Gen_Delegate_Imp8(this);
        }
        int nLength = 0;
        // The id counts only for a top-level message. Inside a parent message, the parent frames
        // it.
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The error field comes first and is always counted, even for a failed order. Load
        // likewise reads every field whatever the error value is.
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(error);
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(goodsId);
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(orderNo);
        // serverId is the only field that the older RES_Create_Order layout lacks.
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(serverId);
        return nLength;
    }

    /// <summary>
    /// Function that is used to serialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryWriter containing the serialize data message</param>
    public override void Save(System.IO.BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix0_Save = RES_Create_Order_V236.__Hotfix0_Save;
        if (__Hotfix0_Save != null)
        {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return ;
        }
        if (!bSubMessageFlag)
        {
            // The id is written big-endian to match NetworkToHostOrder in Load.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, error);
        RENVIVIA.Translator.Serializer.SaveString(stream, goodsId);
        RENVIVIA.Translator.Serializer.SaveLong(stream, orderNo);
        RENVIVIA.Translator.Serializer.SaveString(stream, serverId);
    }

    /// <summary>
    /// Function that is used to deserialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryReader containing the data message</param>
    public override void Load(System.IO.BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix0_Load = RES_Create_Order_V236.__Hotfix0_Load;
        if (__Hotfix0_Load != null)
        {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag)
        {
            // A reply with the wrong id throws here, and no field is overwritten.
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_Create_Order_V236.Load() - Invalid message identifier");
            }
        }
        // The fields are read in the order error, goodsId, orderNo, serverId, which mirrors Save.
        // Any change must be made in GetLength, Save and Load together.
        error = RENVIVIA.Translator.Serializer.LoadInt(stream);
        goodsId = RENVIVIA.Translator.Serializer.LoadString(stream);
        orderNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        serverId = RENVIVIA.Translator.Serializer.LoadString(stream);
    }


    /// <summary>
    /// Set if sub message flag.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = RES_Create_Order_V236.__Hotfix0_SetSubMessageFlag;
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
        XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = RES_Create_Order_V236.__Hotfix0_GetSubMessageFlag;
        if (__Hotfix0_GetSubMessageFlag != null)
        {
            return __Hotfix0_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
    #endregion
}
