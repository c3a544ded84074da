/*
 * Response to a stage join. It carries two unsigned numbers, resultCode and myDivisionId, after an
 * optional four-byte message ID header. GetLength, Save and Load each visit resultCode before
 * myDivisionId. When a hotfix delegate is assigned, the method calls it instead of running its own
 * body.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

public sealed class RES_V170_EventStageJoin : IMessage {
    public const int nMsgID = 200401130;
    private bool bSubMessageFlag;

    public uint resultCode;
    public uint myDivisionId;

    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public RES_V170_EventStageJoin() {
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
        // The header is skipped exactly when Save and Load also skip it, so the computed length
        // always matches what Save writes.
        if (!bSubMessageFlag) {
            temp += Serializer.GetIntLength(RES_V170_EventStageJoin.nMsgID);
        }
        temp += Serializer.GetUIntLength(this.resultCode);
        temp += Serializer.GetUIntLength(this.myDivisionId);
        return temp;
    }

    public override void Save(BinaryWriter stream) {
        if (__Hotfix0_Save != null) {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       RES_V170_EventStageJoin.nMsgID ));
        }
        // Both fields share one type, so swapping this order would still load without error but
        // would exchange the two values. Keep Load in the same order.
        Serializer.SaveUInt( stream, this.resultCode );
        Serializer.SaveUInt( stream, this.myDivisionId );
    }

    public override void Load(BinaryReader stream) {
        if (__Hotfix0_Load != null) {
            __Hotfix0_Load.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        // Check message identificator first
        if (!bSubMessageFlag) {
            // NetworkToHostOrder undoes the conversion Save applied, so the comparison is made
            // against the ID in host order.
            int temp = System.Net.IPAddress.NetworkToHostOrder(
                                       stream.ReadInt32() );
            if (temp != RES_V170_EventStageJoin.nMsgID ) {
                throw new RENVIVIAException("RES_V170_EventStageJoin.Load() - Invalid message identifier");
            }
        }
        // These fields are filled only when the header check passes or the sub-message flag skips
        // it.
        this.resultCode = Serializer.LoadUInt( stream );
        this.myDivisionId = Serializer.LoadUInt( stream );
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
