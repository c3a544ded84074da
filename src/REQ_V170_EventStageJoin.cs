/*
 * Request message that joins an event stage. It carries a stage sequence number, a flag for using
 * a virtual profile, a profile image URL and a nickname. GetLength, Save and Load each walk those
 * four fields in the same order. An optional four-byte message ID header comes first, and each
 * method hands off to its static hotfix delegate when one is assigned. The sub-message flag
 * decides whether the header exists, so it must match on the writing and the reading side.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

public sealed class REQ_V170_EventStageJoin : IMessage {
    /// <summary>
    /// Sent as the first four bytes unless the sub-message flag is set, and Load throws if the
    /// value it reads there differs.
    /// </summary>
    public const int nMsgID = 97750410;
    private bool bSubMessageFlag;

    public uint eventStageSeq;
    public bool useVirtualProfile;
    public string profileImageURL;
    public string nickname;

    /// <summary>
    /// When one of these static bridges is non-null, the matching method forwards to it and skips
    /// its own C# body entirely.
    /// </summary>
    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public REQ_V170_EventStageJoin() {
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
        // The header is counted only when the message stands alone, which mirrors the identical
        // checks in Save and Load.
        if (!bSubMessageFlag) {
            temp += Serializer.GetIntLength(REQ_V170_EventStageJoin.nMsgID);
        }
        temp += Serializer.GetUIntLength(this.eventStageSeq);
        temp += Serializer.GetBooleanLength(this.useVirtualProfile);
        temp += Serializer.GetStringLength(this.profileImageURL, "utf-8");
        temp += Serializer.GetStringLength(this.nickname, "utf-8");
        return temp;
    }

    public override void Save(BinaryWriter stream) {
        if (__Hotfix0_Save != null) {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            // HostToNetworkOrder turns the ID big-endian before BinaryWriter writes four bytes, so
            // on a little-endian host the most significant byte goes out first.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       REQ_V170_EventStageJoin.nMsgID ));
        }
        // This order is the wire format, and Load reads the same four fields in the same sequence,
        // so any field change must be made in GetLength, Save and Load together.
        Serializer.SaveUInt( stream, this.eventStageSeq );
        Serializer.SaveBoolean( stream, this.useVirtualProfile );
        Serializer.SaveString( stream, this.profileImageURL, "utf-8" );
        Serializer.SaveString( stream, this.nickname, "utf-8" );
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
            if (temp != REQ_V170_EventStageJoin.nMsgID ) {
                throw new RENVIVIAException("REQ_V170_EventStageJoin.Load() - Invalid message identifier");
            }
        }
        this.eventStageSeq = Serializer.LoadUInt( stream );
        this.useVirtualProfile = Serializer.LoadBoolean( stream );
        this.profileImageURL = Serializer.LoadString( stream, "utf-8" );
        this.nickname = Serializer.LoadString( stream, "utf-8" );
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
