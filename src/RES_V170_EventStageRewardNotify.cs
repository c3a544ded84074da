/*
 * Wraps a single nested reward message. GetLength, Save and Load each delegate the body to
 * Serializer's message helpers, and the optional four-byte ID header comes before it. The
 * constructor creates the reward instance, which Load fills in place and GetLength and Save read
 * from. Each method yields to its hotfix delegate when one is set.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

/// <summary>
/// Pushed notice carrying one stage reward. Its body is a single nested RENVIVIAFixedReward.
/// </summary>
public sealed class RES_V170_EventStageRewardNotify : IMessage {
    public const int nMsgID = 205972602;
    private bool bSubMessageFlag;

    public RENVIVIAFixedReward reward;

    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public RES_V170_EventStageRewardNotify() {
        // Created here so the field is never null at construction. Load relies on an existing
        // instance, since it passes this object to LoadMessage instead of assigning a new one.
        this.reward = new RENVIVIAFixedReward();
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
        // Example: standalone, the length is the header plus the reward's length, and as a
        // sub-message only the reward's length counts.
        if (!bSubMessageFlag) {
            temp += Serializer.GetIntLength(RES_V170_EventStageRewardNotify.nMsgID);
        }
        // The nested reward counts through its own length logic. Any change inside RENVIVIAFixedReward
        // changes this total too.
        temp += Serializer.GetMessageLength(this.reward);
        return temp;
    }

    public override void Save(BinaryWriter stream) {
        if (__Hotfix0_Save != null) {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       RES_V170_EventStageRewardNotify.nMsgID ));
        }
        // Writes the nested body right after the header, with no extra count or marker from this
        // class.
        Serializer.SaveMessage( stream, this.reward );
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
            if (temp != RES_V170_EventStageRewardNotify.nMsgID ) {
                throw new RENVIVIAException("RES_V170_EventStageRewardNotify.Load() - Invalid message identifier");
            }
        }
        // The reward object is filled in place, so any outside reference to this.reward sees the
        // loaded values.
        Serializer.LoadMessage( stream, this.reward );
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
