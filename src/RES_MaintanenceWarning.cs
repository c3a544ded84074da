/// <summary>
/// Response describing a maintenance window: an integer id followed by two long values. Save writes
/// them in that order, after a four-byte big-endian identifier unless the sub-message flag is set.
/// Load reads them back in the same order, and GetLength adds the same pieces. No code here relates
/// beginMills to endMills, so Load accepts any pair, including one where the first is larger. An
/// assigned xLua hotfix delegate replaces the matching method.
/// </summary>
public sealed class RES_MaintanenceWarning : RENVIVIA.IMessage {
    public const int nMsgID = 249433690;
    /// <summary>
    /// False unless SetSubMessageFlag changes it; the flag decides whether the identifier header
    /// exists in the byte layout.
    /// </summary>
    private bool bSubMessageFlag;
    public int maintanenceId;
    public long beginMills;
    public long endMills;
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public RES_MaintanenceWarning() {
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
            // Header size is included only when Save will emit the header.
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // One int followed by two longs, in the order Save writes and Load reads them.
        length += RENVIVIA.Translator.Serializer.GetIntLength(maintanenceId);
        length += RENVIVIA.Translator.Serializer.GetLongLength(beginMills);
        length += RENVIVIA.Translator.Serializer.GetLongLength(endMills);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        XLua.DelegateBridge hotfix = __Hotfix0_Save;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // The identifier is swapped to big-endian before its four bytes are written.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, maintanenceId);
        RENVIVIA.Translator.Serializer.SaveLong(stream, beginMills);
        RENVIVIA.Translator.Serializer.SaveLong(stream, endMills);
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
            if (messageId != nMsgID) {
                // The identifier check runs before any field is assigned, so a rejected stream
                // leaves all three values as they were.
                throw new RENVIVIA.RENVIVIAException("RES_MaintanenceWarning.Load() - Invalid message identifier");
            }
        }
        // Order must stay id, begin, end; swapping the two long reads would silently exchange the
        // window's bounds.
        maintanenceId = RENVIVIA.Translator.Serializer.LoadInt(stream);
        beginMills = RENVIVIA.Translator.Serializer.LoadLong(stream);
        endMills = RENVIVIA.Translator.Serializer.LoadLong(stream);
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
