/*
 * Request message with no fields. Its whole encoding is the four-byte message ID header, and with
 * the sub-message flag set it encodes to nothing at all. Each method still defers to its hotfix
 * delegate when one is present.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

public sealed class REQ_V170_WakeUpFriendsEventInfo : IMessage {
    public const int nMsgID = 223215498;
    private bool bSubMessageFlag;


    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public REQ_V170_WakeUpFriendsEventInfo() {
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
        // Example: with the flag false, the result is only the ID header's length, while with the
        // flag true it is 0 because there is no body.
        int temp = 0;
        if (!bSubMessageFlag) {
            temp += Serializer.GetIntLength(REQ_V170_WakeUpFriendsEventInfo.nMsgID);
        }
        return temp;
    }

    public override void Save(BinaryWriter stream) {
        if (__Hotfix0_Save != null) {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        // With the flag set, Save writes no bytes.
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       REQ_V170_WakeUpFriendsEventInfo.nMsgID ));
        }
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
            if (temp != REQ_V170_WakeUpFriendsEventInfo.nMsgID ) {
                throw new RENVIVIAException("REQ_V170_WakeUpFriendsEventInfo.Load() - Invalid message identifier");
            }
        }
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
