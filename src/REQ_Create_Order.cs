/// <summary>
/// Request that creates a purchase order under the older large id. Its field layout is the same as
/// REQ_Create_Order_V236, and only the id differs.
/// </summary>
public sealed class REQ_Create_Order : RENVIVIA.IMessage
{
    #region 0x0A4E5912L properties
    /// <summary>
    /// ID the message
    /// </summary>
    public const int nMsgID = 172906770; // 0x0A4E5912
    #endregion
    #region 0x0A4E5912L fields
    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// variable userNo
    /// </summary>
    public long userNo;
    /// <summary>
    /// variable goodsID
    /// </summary>
    public string goodsID;
    /// <summary>
    /// variable goodsCount
    /// </summary>
    public int goodsCount;
    /// <summary>
    /// Hotfix bridges
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    /// <summary>
    /// Each bridge is null until a script patch sets it. When one is set, the patched method runs
    /// alone.
    /// </summary>
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    #endregion
    #region 0x0A4E5912L constructors / destructor / method

    /// <summary>
    /// Initializes a new instance of the REQ_Create_Order class
    /// </summary>    
    public REQ_Create_Order()
    {
        // goodsID is not given a default here, so until a caller sets it, it holds whatever the
        // field was initialised to.
        bSubMessageFlag = false;
        #region 0x0A4E5912L constructor
        // The static bridge is copied into a local, so the test and the call agree.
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
        XLua.DelegateBridge __Hotfix0_GetID = REQ_Create_Order.__Hotfix0_GetID;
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
        XLua.DelegateBridge __Hotfix0_GetLength = REQ_Create_Order.__Hotfix0_GetLength;
        if (__Hotfix0_GetLength != null)
        {
            return __Hotfix0_GetLength.__Gen_Delegate_Imp8(this);
        }
        int nLength = 0;
        // The id is added only for a standalone message. A sub message relies on its parent to
        // frame it.
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The field order userNo, goodsID, goodsCount must match Save and Load exactly.
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(userNo);
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(goodsID);
        nLength += RENVIVIA.Translator.Serializer.GetIntLength(goodsCount);
        return nLength;
    }

    /// <summary>
    /// Function that is used to serialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryWriter containing the serialize data message</param>
    public override void Save(System.IO.BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix0_Save = REQ_Create_Order.__Hotfix0_Save;
        if (__Hotfix0_Save != null)
        {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return ;
        }
        if (!bSubMessageFlag)
        {
            // Writing the id big-endian keeps it readable by Load's NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
        RENVIVIA.Translator.Serializer.SaveString(stream, goodsID);
        RENVIVIA.Translator.Serializer.SaveInt(stream, goodsCount);
    }

    /// <summary>
    /// Function that is used to deserialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryReader containing the data message</param>
    public override void Load(System.IO.BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix0_Load = REQ_Create_Order.__Hotfix0_Load;
        if (__Hotfix0_Load != null)
        {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag)
        {
            // A wrong id throws RENVIVIAException before any field is touched.
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_Create_Order.Load() - Invalid message identifier");
            }
        }
        // The reads mirror the writes in Save. Changing the order on only one side corrupts every
        // field after it.
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        goodsID = RENVIVIA.Translator.Serializer.LoadString(stream);
        goodsCount = RENVIVIA.Translator.Serializer.LoadInt(stream);
    }


    /// <summary>
    /// Set if sub message flag.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = REQ_Create_Order.__Hotfix0_SetSubMessageFlag;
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
        XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = REQ_Create_Order.__Hotfix0_GetSubMessageFlag;
        if (__Hotfix0_GetSubMessageFlag != null)
        {
            return __Hotfix0_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
    #endregion
}
