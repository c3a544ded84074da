/// <summary>
/// Reply carrying a converted goods id. The only field after the optional id header is the goodsId
/// string.
/// </summary>
public sealed class RES_ConvertGoodId : RENVIVIA.IMessage
{
    #region 0x00002C24L properties
    /// <summary>
    /// ID the message
    /// </summary>
    public const int nMsgID = 11300; // 0x00002C24
    #endregion
    #region 0x00002C24L fields
    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;
    /// <summary>
    /// variable goodsId
    /// </summary>
    public string goodsId;
    /// <summary>
    /// Hotfix bridges
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    /// <summary>
    /// These bridges are null until a script patch is installed. While a bridge is set, it replaces
    /// its method entirely and the C# fallback below is skipped.
    /// </summary>
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    #endregion
    #region 0x00002C24L constructors / destructor / method

    /// <summary>
    /// Initializes a new instance of the RES_ConvertGoodId class
    /// </summary>    
    public RES_ConvertGoodId()
    {
        // goodsId starts as an empty string rather than null, so GetLength and Save can be called
        // on a fresh instance before any Load.
        goodsId = string.Empty;
        bSubMessageFlag = false;
        #region 0x00002C24L constructor
        // The bridge is read into a local once, so the null test and the call both use the same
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
        XLua.DelegateBridge __Hotfix0_GetID = RES_ConvertGoodId.__Hotfix0_GetID;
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
        XLua.DelegateBridge __Hotfix0_GetLength = RES_ConvertGoodId.__Hotfix0_GetLength;
        if (__Hotfix0_GetLength != null)
        {
            return __Hotfix0_GetLength.__Gen_Delegate_Imp8(this);
        }
        int nLength = 0;
        // When this message is a sub message, the four id bytes are left out here, in Save and in
        // Load alike.
        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // For an empty goodsId, the length is only what GetStringLength returns for an empty
        // string.
        nLength += RENVIVIA.Translator.Serializer.GetStringLength(goodsId);
        return nLength;
    }

    /// <summary>
    /// Function that is used to serialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryWriter containing the serialize data message</param>
    public override void Save(System.IO.BinaryWriter stream)
    {
        XLua.DelegateBridge __Hotfix0_Save = RES_ConvertGoodId.__Hotfix0_Save;
        if (__Hotfix0_Save != null)
        {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return ;
        }
        if (!bSubMessageFlag)
        {
            // The id is written in network byte order to match the read in Load.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveString(stream, goodsId);
    }

    /// <summary>
    /// Function that is used to deserialize a X841 RENVIVIA Binary Stream
    /// </summary>
    /// <param name="stream">BinaryReader containing the data message</param>
    public override void Load(System.IO.BinaryReader stream)
    {
        XLua.DelegateBridge __Hotfix0_Load = RES_ConvertGoodId.__Hotfix0_Load;
        if (__Hotfix0_Load != null)
        {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag)
        {
            // A mismatched id throws RENVIVIAException, and goodsId is then left unchanged.
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("RES_ConvertGoodId.Load() - Invalid message identifier");
            }
        }
        // If the stream ends before the string is complete, this read fails and goodsId keeps its
        // previous value.
        goodsId = RENVIVIA.Translator.Serializer.LoadString(stream);
    }


    /// <summary>
    /// Set if sub message flag.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = RES_ConvertGoodId.__Hotfix0_SetSubMessageFlag;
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
        XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = RES_ConvertGoodId.__Hotfix0_GetSubMessageFlag;
        if (__Hotfix0_GetSubMessageFlag != null)
        {
            return __Hotfix0_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
    #endregion
}
