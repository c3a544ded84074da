/// <summary>
/// Request that creates a purchase order under its own message id. The fields go on the wire in the
/// order userNo, goodsID, goodsCount, and GetLength, Save and Load must keep that same order.
/// </summary>
public sealed class REQ_Create_Order_V236 : RENVIVIA.IMessage
{
    #region 0x000029AEL properties
    /// <summary>
    /// ID the message
    /// </summary>
    public const int nMsgID = 10670; // 0x000029AE
    #endregion
    #region 0x000029AEL fields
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
    /// Each bridge stays null until a script patch is installed. While it is null the C# body below
    /// runs, and once it is set the patch replaces the whole method.
    /// </summary>
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    #endregion
    #region 0x000029AEL constructors / destructor / method

    /// <summary>
    /// Initializes a new instance of the REQ_Create_Order_V236 class
    /// </summary>    
    public REQ_Create_Order_V236()
    {
        // The flag is set before the constructor hook runs. A patched constructor returns early,
        // but it still sees a message that carries its own id.
        bSubMessageFlag = false;
        #region 0x000029AEL constructor
        // The static is copied into a local before the null test, so a patch installed or removed
        // between the test and the call cannot cause a null call.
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
        XLua.DelegateBridge __Hotfix0_GetID = REQ_Create_Order_V236.__Hotfix0_GetID;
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
        XLua.DelegateBridge __Hotfix0_GetLength = REQ_Create_Order_V236.__Hotfix0_GetLength;
        if (__Hotfix0_GetLength != null)
        {
            return __Hotfix0_GetLength.__Gen_Delegate_Imp8(this);
        }
        int nLength = 0;
        // A sub message sits inside another message and carries no id of its own. The id bytes are
        // counted here only when they are also written in Save.
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The total must equal the bytes Save writes. If a field is added here, the same field
        // must be added to Save and Load in the same place.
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
        XLua.DelegateBridge __Hotfix0_Save = REQ_Create_Order_V236.__Hotfix0_Save;
        if (__Hotfix0_Save != null)
        {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return ;
        }
        if (!bSubMessageFlag)
        {
            // The id is written big-endian so that Load's NetworkToHostOrder gives back the same
            // value on any host.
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
        XLua.DelegateBridge __Hotfix0_Load = REQ_Create_Order_V236.__Hotfix0_Load;
        if (__Hotfix0_Load != null)
        {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag)
        {
            // A stream whose leading id belongs to another message stops here, before any field is
            // read into this object.
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_Create_Order_V236.Load() - Invalid message identifier");
            }
        }
        // The fields are read in exactly the order Save wrote them. Swapping any two of them would
        // misread every field that follows.
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
        goodsID = RENVIVIA.Translator.Serializer.LoadString(stream);
        goodsCount = RENVIVIA.Translator.Serializer.LoadInt(stream);
    }


    /// <summary>
    /// Set if sub message flag.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = REQ_Create_Order_V236.__Hotfix0_SetSubMessageFlag;
        if (__Hotfix0_SetSubMessageFlag != null)
        {
            __Hotfix0_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
            return;
        }
        // This decides whether GetLength, Save and Load include the id. It must be set the same
        // way on both sides before any of them are called.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// Get if sub message flag.
    /// </summary>
    public override bool GetSubMessageFlag()
    {
        XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = REQ_Create_Order_V236.__Hotfix0_GetSubMessageFlag;
        if (__Hotfix0_GetSubMessageFlag != null)
        {
            return __Hotfix0_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
    #endregion
}
