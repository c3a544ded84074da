/// <summary>
/// Response carrying one UTF-8 text, converted to and from a binary stream. Save writes an optional
/// big-endian identifier and then the string. Load checks that identifier when the sub-message flag
/// is false and reads the string back. GetLength adds the same parts, so callers can size a buffer
/// before saving. An assigned xLua hotfix delegate replaces the matching method.
/// </summary>
public sealed class RES_AnnounceMessage : RENVIVIA.IMessage {
    public const int nMsgID = 237482266;
    /// <summary>
    /// When set, the message is only the encoded string, without its identifier in front.
    /// </summary>
    private bool bSubMessageFlag;
    public string text;
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public RES_AnnounceMessage() {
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
        // Starts at zero and gains the header size only when the flag is false.
        length = 0;
        if (!bSubMessageFlag) {
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The text is measured with the same utf-8 encoding name Save uses, so the reported length
        // matches the written bytes.
        length += RENVIVIA.Translator.Serializer.GetStringLength(text, "utf-8");
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        XLua.DelegateBridge hotfix = __Hotfix0_Save;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // Identifier in network byte order; Load reverses the swap before comparing.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveString(stream, text, "utf-8");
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
            // A different identifier throws before text is replaced, so the previous value
            // survives a failed Load.
            if (messageId != nMsgID) {
                throw new RENVIVIA.RENVIVIAException("RES_AnnounceMessage.Load() - Invalid message identifier");
            }
        }
        // Decoded with utf-8, the same encoding Save writes, so the text round-trips unchanged.
        text = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        XLua.DelegateBridge hotfix = __Hotfix0_SetSubMessageFlag;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp18(this, bSubMessageFlag);
            return;
        }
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
