/// <summary>
/// Request carrying a single long user number, converted to and from a binary stream. With the
/// sub-message flag false, Save writes the four-byte identifier and then the long. With the flag
/// true, only the long is written. Load mirrors whichever form the flag selects. An assigned xLua
/// hotfix delegate takes over the matching method entirely.
/// </summary>
public sealed class REQ_NoticeInfoList : RENVIVIA.IMessage {
    public const int nMsgID = 232517546;
    /// <summary>
    /// Starts false, so a freshly built request carries the identifier unless
    /// SetSubMessageFlag(true) is called before saving.
    /// </summary>
    private bool bSubMessageFlag;
    public long userNo;
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public REQ_NoticeInfoList() {
        bSubMessageFlag = false;
        XLua.DelegateBridge hotfix = _c__Hotfix0_ctor;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp7(this);
        }
    }
    public override int GetID() {
        XLua.DelegateBridge hotfix = __Hotfix0_GetID;
        if (hotfix != null) {
            return hotfix.__Gen_Delegate_Imp8(this);
        }
        return nMsgID;
    }
    public override int GetLength() {
        int length;
        XLua.DelegateBridge hotfix = __Hotfix0_GetLength;
        if (hotfix != null) {
            return hotfix.__Gen_Delegate_Imp8(this);
        }
        length = 0;
        if (!bSubMessageFlag) {
            // Header size is added only for the form that Save will actually produce.
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The whole body is one long, so the length is the header (when present) plus that long's
        // size.
        length += RENVIVIA.Translator.Serializer.GetLongLength(userNo);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        XLua.DelegateBridge hotfix = __Hotfix0_Save;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // Four bytes in big-endian order, read back by Load with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
    }
    public override void Load(System.IO.BinaryReader stream) {
        int messageId;
        XLua.DelegateBridge hotfix = __Hotfix0_Load;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            messageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Rejects a stream whose header belongs to another message before userNo is touched.
            if (messageId != nMsgID) {
                throw new RENVIVIA.RENVIVIAException("REQ_NoticeInfoList.Load() - Invalid message identifier");
            }
        }
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        XLua.DelegateBridge hotfix = __Hotfix0_SetSubMessageFlag;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp18(this, bSubMessageFlag);
            return;
        }
        // Affects only later calls; it does not rewrite anything already saved.
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag() {
        XLua.DelegateBridge hotfix = __Hotfix0_GetSubMessageFlag;
        if (hotfix != null) {
            return hotfix.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
}
