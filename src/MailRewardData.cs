/// <summary>
/// Carries one mail reward and converts it to and from bytes: a reward type, an amount, a UTF-8
/// string and an integer mail type. GetLength predicts the size Save will write. Load reads the
/// same four fields back in Save's order, after checking the identifier header unless the
/// sub-message flag is set. Each method hands its whole call to the matching xLua hotfix delegate
/// when one is assigned.
/// </summary>
public sealed class MailRewardData : RENVIVIA.IMessage {
    public const int nMsgID = 37780475;
    /// <summary>
    /// False by default; when set, the identifier is neither counted, written nor expected, so the
    /// payload starts directly with the reward type.
    /// </summary>
    private bool bSubMessageFlag;
    public CommonRewardType nRewardType;
    public int nRewardAmount;
    public string strFriendMid;
    public int nMailType;
    private static XLua.DelegateBridge _c__Hotfix0_ctor;
    private static XLua.DelegateBridge __Hotfix0_GetID;
    private static XLua.DelegateBridge __Hotfix0_GetLength;
    private static XLua.DelegateBridge __Hotfix0_Save;
    private static XLua.DelegateBridge __Hotfix0_Load;
    private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag;
    public MailRewardData() {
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
        // The enum is cast to int for sizing, saving and loading, so it travels exactly like the
        // plain int fields around it.
        length += RENVIVIA.Translator.Serializer.GetIntLength((int)nRewardType);
        length += RENVIVIA.Translator.Serializer.GetIntLength(nRewardAmount);
        length += RENVIVIA.Translator.Serializer.GetStringLength(strFriendMid, "utf-8");
        length += RENVIVIA.Translator.Serializer.GetIntLength(nMailType);
        return length;
    }
    public override void Save(System.IO.BinaryWriter stream) {
        XLua.DelegateBridge hotfix = __Hotfix0_Save;
        if (hotfix != null) {
            hotfix.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // Writes the four-byte big-endian identifier, which Load checks before it reads any
            // field.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, (int)nRewardType);
        RENVIVIA.Translator.Serializer.SaveInt(stream, nRewardAmount);
        // Written third, between two ints; Load and GetLength keep the same position, and moving
        // it on one side only misreads the mail type.
        RENVIVIA.Translator.Serializer.SaveString(stream, strFriendMid, "utf-8");
        RENVIVIA.Translator.Serializer.SaveInt(stream, nMailType);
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
            // A stream that starts with some other message's identifier stops here rather than
            // having its bytes poured into these fields.
            if (messageId != nMsgID) {
                throw new RENVIVIA.RENVIVIAException("MAILINFO_V220.Load() - Invalid message identifier");
            }
        }
        // Casting back from int does not check the value against CommonRewardType's members, so an
        // unknown number loads without error and stays out of range.
        nRewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadInt(stream);
        nRewardAmount = RENVIVIA.Translator.Serializer.LoadInt(stream);
        strFriendMid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
        nMailType = RENVIVIA.Translator.Serializer.LoadInt(stream);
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
