/*
 * Response with the invite event's state. It holds a map from goal number to reward, the current
 * invite count, a default reward and two lists of friend strings. Each collection goes on the wire
 * as a four-byte big-endian count followed by its entries. Scalars and the default reward sit
 * between the map and the lists. GetLength counts a fixed 4 for every count prefix, and Load
 * clears each collection before refilling it, so the layout stays consistent in all three methods.
 * Any method defers to its hotfix delegate when that delegate is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

public sealed class RES_V170_WakeUpFriendsEventInfo : IMessage {
    public const int nMsgID = 221687226;
    private bool bSubMessageFlag;

    public Dictionary<uint, RENVIVIAFixedReward> rewardOfGoals;
    public uint currentInviteCount;
    public RENVIVIAFixedReward defaultReward;
    public List<string> alreadyInvitedFriends;
    public List<string> recentlyActiveFriends;

    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_GetID;
    private static DelegateBridge __Hotfix0_GetLength;
    private static DelegateBridge __Hotfix0_Save;
    private static DelegateBridge __Hotfix0_Load;
    private static DelegateBridge __Hotfix0_SetSubMessageFlag;
    private static DelegateBridge __Hotfix0_GetSubMessageFlag;

    public RES_V170_WakeUpFriendsEventInfo() {
        // Every collection and the default reward are created here, because Save and GetLength
        // read Count and iterate, and Load calls Clear or fills in place, all without null checks.
        this.rewardOfGoals = new Dictionary<uint, RENVIVIAFixedReward>();
        this.defaultReward = new RENVIVIAFixedReward();
        this.alreadyInvitedFriends = new List<string>();
        this.recentlyActiveFriends = new List<string>();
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
            temp += Serializer.GetIntLength(RES_V170_WakeUpFriendsEventInfo.nMsgID);
        }
        // One 4 for each of the three count prefixes, here and on the two lines further down.
        // Example: with the flag set, one goal, two invited friends and no active friends, the
        // result is 12 plus one uint and one reward for the goal, the invite count, the default
        // reward and the two strings' lengths.
        temp += 4;
        // Each map entry adds its uint key length and its reward length, and the same pairs are
        // written by Save.
        foreach (var item in this.rewardOfGoals) {
            temp += Serializer.GetUIntLength(item.Key);
            temp += Serializer.GetMessageLength(item.Value);
        }
        temp += Serializer.GetUIntLength(this.currentInviteCount);
        temp += Serializer.GetMessageLength(this.defaultReward);
        temp += 4;
        foreach (var item in this.alreadyInvitedFriends) {
            temp += Serializer.GetStringLength(item, "utf-8");
        }
        temp += 4;
        foreach (var item in this.recentlyActiveFriends) {
            temp += Serializer.GetStringLength(item, "utf-8");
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
                                       RES_V170_WakeUpFriendsEventInfo.nMsgID ));
        }
        // The map count is converted with HostToNetworkOrder like the message ID, and Load
        // reverses it with NetworkToHostOrder.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       this.rewardOfGoals.Count ));
        // Dictionary enumeration order decides the key order on the wire. Load does not depend on
        // it because it inserts by key.
        foreach (var item in this.rewardOfGoals) {
            Serializer.SaveUInt( stream, item.Key );
            Serializer.SaveMessage( stream, item.Value );
        }
        // These two single values come after the map and before the lists, and Load reads them at
        // that same point.
        Serializer.SaveUInt( stream, this.currentInviteCount );
        Serializer.SaveMessage( stream, this.defaultReward );
        // Each list gets its own count prefix right before its strings, so an empty list still
        // costs four bytes.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       this.alreadyInvitedFriends.Count ));
        foreach (var item in this.alreadyInvitedFriends) {
            Serializer.SaveString( stream, item, "utf-8" );
        }
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(
                                       this.recentlyActiveFriends.Count ));
        foreach (var item in this.recentlyActiveFriends) {
            Serializer.SaveString( stream, item, "utf-8" );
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
            if (temp != RES_V170_WakeUpFriendsEventInfo.nMsgID ) {
                throw new RENVIVIAException("RES_V170_WakeUpFriendsEventInfo.Load() - Invalid message identifier");
            }
        }
        // Clearing first keeps goals from an earlier Load out of the map.
        rewardOfGoals.Clear();
        // A zero or negative count reads no entries and leaves the map empty.
        int rewardOfGoalsCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < rewardOfGoalsCount; i++) {
            var key = Serializer.LoadUInt( stream );
            // Each entry gets a new reward object, so the map never shares instances between keys.
            var value = new RENVIVIAFixedReward();
            Serializer.LoadMessage( stream, value );

            // Dictionary.Add throws ArgumentException on a repeated key, so a stream with the same
            // goal key twice stops the load partway through.
            rewardOfGoals.Add( key, value);
        }
        this.currentInviteCount = Serializer.LoadUInt( stream );
        // The default reward is filled into the instance from the constructor instead of being
        // replaced.
        Serializer.LoadMessage( stream, this.defaultReward );
        // Both lists are cleared and refilled in the order they appear on the wire, invited
        // friends first, then recently active ones.
        this.alreadyInvitedFriends.Clear();
        int alreadyInvitedFriendsCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < alreadyInvitedFriendsCount; i++) {
            var item = Serializer.LoadString( stream, "utf-8" );
            this.alreadyInvitedFriends.Add( item );
        }
        this.recentlyActiveFriends.Clear();
        int recentlyActiveFriendsCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < recentlyActiveFriendsCount; i++) {
            var item = Serializer.LoadString( stream, "utf-8" );
            this.recentlyActiveFriends.Add( item );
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
