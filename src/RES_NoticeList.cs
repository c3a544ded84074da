/// <summary>
/// Response holding a linked list of lobby notices, converted to and from a binary stream. Save
/// writes the optional identifier, then a four-byte big-endian count, then each notice through the
/// Serializer's message helper. Load clears the list, reads the count, and builds that many new
/// notices in order. GetLength adds the header, the four count bytes and each notice's length. Each
/// method hands its call to its xLua hotfix delegate when one is assigned.
/// </summary>
public sealed class RES_NoticeList : RENVIVIA.IMessage {
    public const int nMsgID = 55603306;
    private bool bSubMessageFlag;
    /// <summary>
    /// A public field created in the constructor; code that sets it to null makes GetLength, Save
    /// and Load throw when they touch it.
    /// </summary>
    public System.Collections.Generic.LinkedList<LOBBY_NOTICEINFO> noticeList;
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public RES_NoticeList() {
        // Created before the constructor hotfix runs, so that hotfix and every later method find a
        // non-null list.
        noticeList = new System.Collections.Generic.LinkedList<LOBBY_NOTICEINFO>();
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
        RENVIVIA.IMessage notice;
        System.Collections.Generic.LinkedList<LOBBY_NOTICEINFO>.Enumerator enumerator;
        XLua.DelegateBridge hotfix = __Hotfix0_GetLength;
        if (hotfix != null) {
            return hotfix.__Gen_Delegate_Imp8(this);
        }
        length = 0;
        if (!bSubMessageFlag) {
            length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Matches the four bytes BinaryWriter.Write(int) emits for the count in Save; for example,
        // two notices add 4 here plus each notice's own length.
        length += 4;
        enumerator = noticeList.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                notice = enumerator.Current;
                length += RENVIVIA.Translator.Serializer.GetMessageLength(notice);
            }
        }
        finally {
            // Disposed in finally so the enumerator is released even if a notice's length
            // computation throws.
            enumerator.Dispose();
        }
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        RENVIVIA.IMessage notice;
        System.Collections.Generic.LinkedList<LOBBY_NOTICEINFO>.Enumerator enumerator;
        XLua.DelegateBridge hotfix = __Hotfix0_Save;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        // The count goes first, in big-endian order, so Load knows how many notices follow. An
        // empty list writes a count of 0 and nothing after it.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(noticeList.Count));
        enumerator = noticeList.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                notice = enumerator.Current;
                // Changing noticeList while this loop runs makes the LinkedList enumerator throw
                // InvalidOperationException.
                RENVIVIA.Translator.Serializer.SaveMessage(stream, notice);
            }
        }
        finally {
            enumerator.Dispose();
        }
    }
    public override void Load(System.IO.BinaryReader stream) {
        int messageId, count, index;
        LOBBY_NOTICEINFO notice;
        XLua.DelegateBridge hotfix = __Hotfix0_Load;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            messageId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (messageId != nMsgID) {
                throw new RENVIVIA.RENVIVIAException("RES_NoticeList.Load() - Invalid message identifier");
            }
        }
        // Cleared before reading, so a reused instance does not keep notices from an earlier Load;
        // if a notice then fails to load, the list holds only those read before it.
        noticeList.Clear();
        // A count of zero or less skips the loop and leaves the list empty.
        for (count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()), index = 0; index < count; index++) {
            // Each notice is a fresh instance, so no two list entries share state.
            notice = new LOBBY_NOTICEINFO();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, (RENVIVIA.IMessage) notice);
            // AddLast keeps the stream's order, so the notices come back in the order Save wrote
            // them.
            noticeList.AddLast(notice);
        }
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
