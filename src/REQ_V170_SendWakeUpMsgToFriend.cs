/*
 * Request that names one friend through the UTF-8 string friendsMid. Its encoding is the optional
 * four-byte ID header followed by that single string. GetLength, Save and Load stay in step on
 * this layout, and each yields to its hotfix delegate when one is set.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

public sealed class REQ_V170_SendWakeUpMsgToFriend : IMessage {
    public const int nMsgID = 86381114;
    private bool bSubMessageFlag;

    public string friendsMid;

    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public REQ_V170_SendWakeUpMsgToFriend() {
        this.bSubMessageFlag = false;
        if (_c__Hotfix0_ctor != null) {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
        }
    }

    public override int GetID() {
        if (__Hotfix0_GetID != null) {
            return __Hotfix0_GetID.__Gen_Delegate_Imp8(this);
        }
        return nMsgID;
    }

    public override int GetLength() {
        if (__Hotfix0_GetLength != null) {
            return __Hotfix0_GetLength.__Gen_Delegate_Imp8(this);
        }
        int temp = 0;
        // With the sub-message flag set, the total is just the string's length. Otherwise the ID
        // header's length is added first.
        if (!bSubMessageFlag) {
            temp += Serializer.GetIntLength(REQ_V170_SendWakeUpMsgToFriend.nMsgID);
        }
        temp += Serializer.GetStringLength(this.friendsMid, "utf-8");
        return temp;
    }

    public override void Save(BinaryWriter stream) {
        if (__Hotfix0_Save != null) {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // The ID is converted to network byte order here, and Load converts it back with
            // NetworkToHostOrder before comparing.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       REQ_V170_SendWakeUpMsgToFriend.nMsgID ));
        }
        Serializer.SaveString( stream, this.friendsMid, "utf-8" );
    }

    public override void Load(BinaryReader stream) {
        if (__Hotfix0_Load != null) {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        // Check message identificator first
        if (!bSubMessageFlag) {
            int temp = System.Net.IPAddress.NetworkToHostOrder(
                                       stream.ReadInt32() );
            // A mismatch throws only after ReadInt32 has consumed four bytes, so the stream is
            // left past the header.
            if (temp != REQ_V170_SendWakeUpMsgToFriend.nMsgID ) {
                throw new RENVIVIAException("REQ_V170_SendWakeUpMsgToFriend.Load() - Invalid message identifier");
            }
        }
        // Read with the same "utf-8" encoding that Save uses. A different encoding on either side
        // would corrupt non-ASCII values.
        this.friendsMid = Serializer.LoadString( stream, "utf-8" );
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        if (__Hotfix0_SetSubMessageFlag != null) {
            __Hotfix0_SetSubMessageFlag.__Gen_Delegate_Imp18(this, bSubMessageFlag);
            return;
        }
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        if (__Hotfix0_GetSubMessageFlag != null) {
            return __Hotfix0_GetSubMessageFlag.__Gen_Delegate_Imp6(this);
        }
        return bSubMessageFlag;
    }
}
