/// <summary>
/// Holds one lobby notice and converts it to and from a binary stream: a long sequence number,
/// three ints, a boolean and three UTF-8 strings. GetLength, Save and Load walk the same fields in
/// the same order, so the size GetLength reports matches the bytes Save writes and Load consumes.
/// The private sub-message flag, changed through SetSubMessageFlag, decides whether a leading
/// identifier is written and checked. The flag starts false, so a new instance carries that header.
/// Each method first checks its static xLua DelegateBridge, and when one is assigned the whole call
/// goes to it instead of the C# body.
/// </summary>
public sealed class LOBBY_NOTICEINFO : RENVIVIA.IMessage {
    /// <summary>
    /// Written ahead of the fields and compared on Load, so data saved under a different value
    /// fails to load as this type.
    /// </summary>
    public const int nMsgID = 149981370;
    /// <summary>
    /// When true, the identifier is left out of GetLength, Save and Load alike, so writer and
    /// reader must hold the same flag for the same bytes.
    /// </summary>
    private bool bSubMessageFlag;
    public long llNoticeSeq;
    public int nGameNo;
    public int nOrders;
    public int nNoticeType;
    public bool isAlways;
    public string strTitle;
    public string strContent;
    public string strUrl;
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public LOBBY_NOTICEINFO() {
        bSubMessageFlag = false;
        // Unlike the other hotfixes, this one runs after the C# body has reset the flag, so it
        // sees a default instance and can adjust it.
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
            // Counts the header only when Save will write it, keeping the reported length equal to
            // the bytes actually written.
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The remaining sizes follow Save's field order; a field added to Save but not here makes
        // the reported length too short.
        length += RENVIVIA.Translator.Serializer.GetLongLength(llNoticeSeq);
        length += RENVIVIA.Translator.Serializer.GetIntLength(nGameNo);
        length += RENVIVIA.Translator.Serializer.GetIntLength(nOrders);
        length += RENVIVIA.Translator.Serializer.GetIntLength(nNoticeType);
        length += RENVIVIA.Translator.Serializer.GetBooleanLength(isAlways);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strTitle, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetStringLength(strContent, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetStringLength(strUrl, "utf-8");
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        XLua.DelegateBridge hotfix = __Hotfix0_Save;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // HostToNetworkOrder puts the identifier in big-endian order before BinaryWriter
            // writes its four bytes, so the header reads the same on any host.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, llNoticeSeq);
        RENVIVIA.Translator.Serializer.SaveInt(stream, nGameNo);
        RENVIVIA.Translator.Serializer.SaveInt(stream, nOrders);
        RENVIVIA.Translator.Serializer.SaveInt(stream, nNoticeType);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, isAlways);
        RENVIVIA.Translator.Serializer.SaveString(stream, strTitle, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, strContent, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, strUrl, "utf-8");
    }
    public override void Load(System.IO.BinaryReader stream) {
        int messageId;
        XLua.DelegateBridge hotfix = __Hotfix0_Load;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // Undoes Save's byte-order swap on the four header bytes; on a mismatch it throws
            // before any field is assigned, so the instance keeps its previous values.
            messageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID) {
                throw new RENVIVIA.RENVIVIAException("LOBBY_NOTICEINFO.Load() - Invalid message identifier");
            }
        }
        // The stream carries no field tags, so these reads must keep Save's exact order or every
        // later value shifts.
        llNoticeSeq = RENVIVIA.Translator.Serializer.LoadLong(stream);
        nGameNo = RENVIVIA.Translator.Serializer.LoadInt(stream);
        nOrders = RENVIVIA.Translator.Serializer.LoadInt(stream);
        nNoticeType = RENVIVIA.Translator.Serializer.LoadInt(stream);
        isAlways = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        strTitle = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        strContent = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        strUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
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
