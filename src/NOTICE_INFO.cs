/// <summary>
/// Converts a notice's extra details to and from a binary stream: a long sequence number, an
/// integer type and three UTF-8 strings. GetLength, Save and Load handle the fields in one fixed
/// order. A four-byte identifier comes first unless the sub-message flag has been set through
/// SetSubMessageFlag. Each method is replaced wholesale by its xLua hotfix delegate when that
/// static field is assigned.
/// </summary>
public sealed class NOTICE_INFO : RENVIVIA.IMessage {
    /// <summary>
    /// Compared with the first four bytes on Load; a stream written for another message ID is
    /// rejected rather than parsed.
    /// </summary>
    public const int nMsgID = 90480938;
    /// <summary>
    /// Shared switch for the header in all three serialization methods; flipping it between Save
    /// and Load makes the reader consume or skip four bytes wrongly.
    /// </summary>
    private bool bSubMessageFlag;
    public long llNoticeSeq;
    public int noticeInfoType;
    public string thumbnailImageURL;
    public string noticeImageURL;
    public string noticeLinkURL;
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public NOTICE_INFO() {
        // Set before the hotfix runs, so a constructor hotfix can still override the default.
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
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The long comes first, then the int, then the three strings, mirroring Save line by line.
        length += RENVIVIA.Translator.Serializer.GetLongLength(llNoticeSeq);
        length += RENVIVIA.Translator.Serializer.GetIntLength(noticeInfoType);
        length += RENVIVIA.Translator.Serializer.GetStringLength(thumbnailImageURL, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetStringLength(noticeImageURL, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetStringLength(noticeLinkURL, "utf-8");
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        XLua.DelegateBridge hotfix = __Hotfix0_Save;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // Big-endian identifier header; Load reverses the swap with NetworkToHostOrder.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, llNoticeSeq);
        RENVIVIA.Translator.Serializer.SaveInt(stream, noticeInfoType);
        RENVIVIA.Translator.Serializer.SaveString(stream, thumbnailImageURL, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, noticeImageURL, "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, noticeLinkURL, "utf-8");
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
                // Thrown before any field is read, so the fields keep their previous values.
                throw new RENVIVIA.RENVIVIAException("NOTICE_INFO.Load() - Invalid message identifier");
            }
        }
        // Reads must follow Save's order exactly, because nothing in the stream marks where one
        // field ends and the next begins.
        llNoticeSeq = RENVIVIA.Translator.Serializer.LoadLong(stream);
        noticeInfoType = RENVIVIA.Translator.Serializer.LoadInt(stream);
        thumbnailImageURL = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        noticeImageURL = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        // The last read leaves the stream positioned just past this message, which lets a caller
        // read the next message straight after.
        noticeLinkURL = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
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
