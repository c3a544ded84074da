/*
 * Response to sending a friend message. After the optional ID header, it encodes a signed result
 * code, the friend's friendsMid string, the current invite count, a hasReward flag and one nested
 * reward. The five fields are handled in the same order by GetLength, Save and Load. The reward
 * object comes from the constructor and is filled in place on Load. Hotfix delegates replace any
 * method's body when set.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

public sealed class RES_V170_SendWakeUpMsgToFriend : IMessage {
    public const int nMsgID = 113848090;
    private bool bSubMessageFlag;

    /// <summary>
    /// Unlike the uint resultCode of RES_V170_EventStageJoin, this one is signed. It is written
    /// with SaveInt and read with LoadInt, so both sides must treat it as int.
    /// </summary>
    public int resultCode;
    public string friendsMid;
    public uint currentInviteCount;
    public bool hasReward;
    public RENVIVIAFixedReward reward;

    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public RES_V170_SendWakeUpMsgToFriend() {
        // Must exist before Save or Load, because both pass this instance straight to the
        // Serializer message helpers without a null check.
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
        if (!bSubMessageFlag) {
            temp += Serializer.GetIntLength(RES_V170_SendWakeUpMsgToFriend.nMsgID);
        }
        temp += Serializer.GetIntLength(this.resultCode);
        temp += Serializer.GetStringLength(this.friendsMid, "utf-8");
        temp += Serializer.GetUIntLength(this.currentInviteCount);
        temp += Serializer.GetBooleanLength(this.hasReward);
        // The reward length is always added whatever hasReward holds, matching Save, which also
        // always writes the reward.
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
                                       RES_V170_SendWakeUpMsgToFriend.nMsgID ));
        }
        Serializer.SaveInt( stream, this.resultCode );
        Serializer.SaveString( stream, this.friendsMid, "utf-8" );
        Serializer.SaveUInt( stream, this.currentInviteCount );
        // hasReward is only a stored flag. It does not gate the next line, so a reward body is
        // present on the wire even when the flag is false.
        Serializer.SaveBoolean( stream, this.hasReward );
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
            if (temp != RES_V170_SendWakeUpMsgToFriend.nMsgID ) {
                throw new RENVIVIAException("RES_V170_SendWakeUpMsgToFriend.Load() - Invalid message identifier");
            }
        }
        // This sequence must match Save field for field. Reading the bool before the uint, for
        // example, would shift every later value.
        this.resultCode = Serializer.LoadInt( stream );
        this.friendsMid = Serializer.LoadString( stream, "utf-8" );
        this.currentInviteCount = Serializer.LoadUInt( stream );
        this.hasReward = Serializer.LoadBoolean( stream );
        // The reward is filled into the constructor's instance, so its fields are overwritten but
        // the object reference stays the same.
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
