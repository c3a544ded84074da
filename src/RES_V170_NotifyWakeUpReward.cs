/*
 * Carries a list of reward messages. After the optional ID header, Save writes the list count as a
 * big-endian four-byte integer and then each reward in list order. Load reads the count, then
 * builds exactly that many new reward objects. GetLength adds a fixed 4 for the count plus each
 * item's own length, so it stays equal to what Save writes. Hotfix delegates take over any method
 * when assigned.
 */
using System;
using System.IO;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

/// <summary>
/// Notice listing one or more invite rewards. A 4-byte count prefix is followed by that many
/// RENVIVIAFixedReward bodies.
/// </summary>
public sealed class RES_V170_NotifyWakeUpReward : IMessage {
    public const int nMsgID = 15071914;
    private bool bSubMessageFlag;

    public List<RENVIVIAFixedReward> rewards;

    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public RES_V170_NotifyWakeUpReward() {
        // Starts empty so Save and GetLength can read Count and iterate without a null check, and
        // an empty list encodes as count 0 with no items.
        this.rewards = new List<RENVIVIAFixedReward>();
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
            temp += Serializer.GetIntLength(RES_V170_NotifyWakeUpReward.nMsgID);
        }
        // These 4 bytes are the count prefix written by BinaryWriter.Write(int) in Save. They are
        // counted even for an empty list.
        temp += 4;
        foreach (IMessage var in this.rewards) {
            temp += Serializer.GetMessageLength(var);
        }
        return temp;
    }

    public override void Save(BinaryWriter stream) {
        if (__Hotfix0_Save != null) {
            __Hotfix0_Save.__Gen_Delegate_Imp14(this, stream);
            return;
        }
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       RES_V170_NotifyWakeUpReward.nMsgID ));
        }
        // Example: for two rewards on a little-endian host, the count goes out as bytes 00 00 00
        // 02 and is followed by both reward bodies.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       this.rewards.Count ));
        foreach (IMessage var in this.rewards) {
            Serializer.SaveMessage( stream, var );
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
            if (temp != RES_V170_NotifyWakeUpReward.nMsgID ) {
                throw new RENVIVIAException("RES_V170_NotifyWakeUpReward.Load() - Invalid message identifier");
            }
        }
        // Clearing first means a reused instance holds only what this stream contains, not
        // leftovers from an earlier Load.
        rewards.Clear();
        // The prefix is read back to host order before use. A zero or negative value leaves the
        // loop without running, so the list stays empty.
        int rewardsCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < rewardsCount; i++) {
            // A new object for each entry, so list items never alias each other. The cast back is
            // valid because the object is created as RENVIVIAFixedReward.
            IMessage var = new RENVIVIAFixedReward();
            Serializer.LoadMessage( stream, var );

            rewards.Add( (RENVIVIAFixedReward)var );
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
