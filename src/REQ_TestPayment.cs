/// <summary>
/// Request for a test payment against an existing order. It carries userNo, orderNo and goodsID, in
/// that order.
/// </summary>
public sealed class REQ_TestPayment : RENVIVIA.IMessage
{
    #region 0x0000292CL properties
    /// <summary>
    /// ID the message
    /// </summary>
    public const int nMsgID = 10540; // 0x0000292C
    #endregion
    #region 0x0000292CL fields
    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// variable userNo
    /// </summary>
    public long userNo;
    /// <summary>
    /// variable orderNo
    /// </summary>
    public long orderNo;
    /// <summary>
    /// variable goodsID
    /// </summary>
    public string goodsID;
    /// <summary>
    /// Hotfix bridges
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    /// <summary>
    /// When a bridge is set, the script patch takes over its method completely.
    /// </summary>
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    #endregion
    #region 0x0000292CL constructors / destructor / method

    /// <summary>
    /// Initializes a new instance of the REQ_TestPayment class
    /// </summary>    
    public REQ_TestPayment()
    {
        // Only the flag is initialised here. goodsID is not assigned a default in this
        // constructor, so callers should set it before measuring or saving.
        bSubMessageFlag = false;
        #region 0x0000292CL constructor
        // The bridge is read once into a local, so the null check and the call match.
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
        XLua.DelegateBridge __Hotfix0_GetID = REQ_TestPayment.__Hotfix0_GetID;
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
        XLua.DelegateBridge __Hotfix0_GetLength = REQ_TestPayment.__Hotfix0_GetLength;
        if (__Hotfix0_GetLength != null)
        {
            return __Hotfix0_GetLength.__Gen_Delegate_Imp8(this);
        }
        int nLength = 0;
        // The four id bytes are counted only when they will also be written, so that the length
        // equals the bytes Save emits.
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Two longs come before the string, and GetLength, Save and Load all keep that order.
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(userNo);
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(orderNo);
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(goodsID);
        return nLength;
    }

    /// <summary>
    /// Function that is used to serialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryWriter containing the serialize data message</param>
    public override void Save(System.IO.BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix0_Save = REQ_TestPayment.__Hotfix0_Save;
        if (__Hotfix0_Save != null)
        {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return ;
        }
        if (!bSubMessageFlag)
        {
            // The id is written in network order, which Load reverses.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
        RENVIVIA.Translator.Serializer.SaveLong(stream, orderNo);
        RENVIVIA.Translator.Serializer.SaveString(stream, goodsID);
    }

    /// <summary>
    /// Function that is used to deserialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryReader containing the data message</param>
    public override void Load(System.IO.BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix0_Load = REQ_TestPayment.__Hotfix0_Load;
        if (__Hotfix0_Load != null)
        {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag)
        {
            // A stream that starts with a different message id throws here, and the fields keep
            // their previous values.
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_TestPayment.Load() - Invalid message identifier");
            }
        }
        // The reads follow the write order in Save exactly. Reordering them would shift every
        // later field.
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        orderNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        goodsID = RENVIVIA.Translator.Serializer.LoadString(stream);
    }


    /// <summary>
    /// Set if sub message flag.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = REQ_TestPayment.__Hotfix0_SetSubMessageFlag;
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
        XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = REQ_TestPayment.__Hotfix0_GetSubMessageFlag;
        if (__Hotfix0_GetSubMessageFlag != null)
        {
            return __Hotfix0_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
    #endregion
}
