/*
 * Writes and reads a long field sequence in which several blocks are optional, each guarded by a
 * boolean that says whether it follows. Several lists appear, each preceded by a one-byte count.
 * GetLength, Save and Load walk the same sequence in the same order and must be changed together.
 * Nested types such as DailyLevelRank, DailyLevelRewardInfoBean and DailyLevelCollectRewardInfo
 * size and serialize themselves. RefreshReward pairs and the participation reward are instead
 * written field by field here. On load the collection reward entries are reordered by ascending
 * key before being stored.
 */
using System.Collections.Generic;
using System.IO;

public sealed class RES_V244_OpenDailyLevel : RENVIVIA.IMessage {
    public const int nMsgID = 10941;

    private bool bSubMessageFlag;

    public int lastTime;

    public bool isInRank;

    /// <summary>
    /// Present on the wire only when isInRank is true, along with myLevelTimes and myRank.
    /// </summary>
    public int myLevelScroe;

    public byte myLevelTimes;

    public int myRank;

    public byte rewardRankListCount;

    public List<DailyLevelRewardInfoBean> rewardRankList;
    public Reward partakeReward;

    public byte firstListCount;

    public List<DailyLevelRank> firstList;
    public byte maxLevelTimes;

    public bool isGetKing;

    /// <summary>
    /// Present only when isGetKing is true, together with myKingRank.
    /// </summary>
    public short myKingCount;

    public int myKingRank;

    public bool isCollectGet;

    public DailyLevelCollectRewardReceive myCollectRewardReceiveStatus;

    public byte collectRewardMapCount;

    public List<DailyLevelCollectRewardInfo> collectRewardList;

    public bool isHaveReceiveReward;

    public DailyLevelRewardReceiveBean rewardReceiveInfo;
    public byte lastRewardCount;

    public List<RefreshReward> lastReward;

    /// <summary>
    /// Every nested object and list is created here, so Load can fill them in place and Save and
    /// GetLength can read them straight after construction.
    /// </summary>
    public RES_V244_OpenDailyLevel() {
        rewardRankList = new List<DailyLevelRewardInfoBean>();
        partakeReward = new Reward();
        firstList = new List<DailyLevelRank>();
        myCollectRewardReceiveStatus = new DailyLevelCollectRewardReceive();
        collectRewardList = new List<DailyLevelCollectRewardInfo>();
        rewardReceiveInfo = new DailyLevelRewardReceiveBean();
        lastReward = new List<RefreshReward>();
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override int GetLength() {
        int num = 0;
        if (!bSubMessageFlag) {
            num += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        num += RENVIVIA.Translator.Serializer.GetIntLength(lastTime);
        num += RENVIVIA.Translator.Serializer.GetBooleanLength(isInRank);
        // The three personal rank fields exist on the wire only when isInRank is true. All three
        // methods must apply this same gate, or the stream is misaligned from this point on.
        if (isInRank) {
            num += RENVIVIA.Translator.Serializer.GetIntLength(myLevelScroe);
            num += RENVIVIA.Translator.Serializer.GetByteLength(myLevelTimes);
            num += RENVIVIA.Translator.Serializer.GetIntLength(myRank);
        }
        num += RENVIVIA.Translator.Serializer.GetByteLength(rewardRankListCount);
        for (int i = 0; i < rewardRankList.Count; i++) {
            num += rewardRankList[i].GetLength();
        }
        // The participation reward is sized as a short type plus an int amount, matching the casts
        // that Save and Load apply to its enum and uint fields.
        num += RENVIVIA.Translator.Serializer.GetShortLength((short)partakeReward.rewardType);
        num += RENVIVIA.Translator.Serializer.GetIntLength((int)partakeReward.rewardAmount);
        num += RENVIVIA.Translator.Serializer.GetByteLength(firstListCount);
        for (int i = 0; i < firstList.Count; i++) {
            num += firstList[i].GetLength();
        }
        num += RENVIVIA.Translator.Serializer.GetByteLength(maxLevelTimes);
        num += RENVIVIA.Translator.Serializer.GetBooleanLength(isGetKing);
        if (isGetKing) {
            num += RENVIVIA.Translator.Serializer.GetShortLength(myKingCount);
            num += RENVIVIA.Translator.Serializer.GetIntLength(myKingRank);
        }
        num += RENVIVIA.Translator.Serializer.GetBooleanLength(isCollectGet);
        // The nested status object is sized, written and read only when isCollectGet is true.
        if (isCollectGet) {
            num += myCollectRewardReceiveStatus.GetLength();
        }
        num += RENVIVIA.Translator.Serializer.GetByteLength(collectRewardMapCount);
        for (int i = 0; i < collectRewardList.Count; i++) {
            num += collectRewardList[i].GetLength();
        }
        num += RENVIVIA.Translator.Serializer.GetBooleanLength(isHaveReceiveReward);
        if (isHaveReceiveReward) {
            num += rewardReceiveInfo.GetLength();
        }
        num += RENVIVIA.Translator.Serializer.GetByteLength(lastRewardCount);
        // The loop bound is lastRewardCount, not lastReward.Count. The field must therefore
        // already match the list, as it does right after Save or Load.
        for (int i = 0; i < lastRewardCount; i++) {
            num += RENVIVIA.Translator.Serializer.GetShortLength(lastReward[i].packItemType);
            num += RENVIVIA.Translator.Serializer.GetIntLength(lastReward[i].packItemAmount);
        }
        return num;
    }

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, lastTime);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, isInRank);
        if (isInRank) {
            RENVIVIA.Translator.Serializer.SaveInt(stream, myLevelScroe);
            RENVIVIA.Translator.Serializer.SaveByte(stream, myLevelTimes);
            RENVIVIA.Translator.Serializer.SaveInt(stream, myRank);
        }
        // Count bytes for these lists come from the list sizes, so each list can hold at most 255
        // entries on the wire.
        RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)rewardRankList.Count);
        for (int i = 0; i < rewardRankList.Count; i++) {
            rewardRankList[i].Save(stream);
        }
        RENVIVIA.Translator.Serializer.SaveShort(stream, (short)partakeReward.rewardType);
        // In the default unchecked context, an amount of 3,000,000,000 is written as
        // -1,294,967,296. Load's cast back to uint restores 3,000,000,000.
        RENVIVIA.Translator.Serializer.SaveInt(stream, (int)partakeReward.rewardAmount);
        RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)firstList.Count);
        for (int i = 0; i < firstList.Count; i++) {
            firstList[i].Save(stream);
        }
        RENVIVIA.Translator.Serializer.SaveByte(stream, maxLevelTimes);
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, isGetKing);
        if (isGetKing) {
            RENVIVIA.Translator.Serializer.SaveShort(stream, myKingCount);
            RENVIVIA.Translator.Serializer.SaveInt(stream, myKingRank);
        }
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, isCollectGet);
        if (isCollectGet) {
            myCollectRewardReceiveStatus.Save(stream);
        }
        RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)collectRewardList.Count);
        for (int i = 0; i < collectRewardList.Count; i++) {
            collectRewardList[i].Save(stream);
        }
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, isHaveReceiveReward);
        if (isHaveReceiveReward) {
            rewardReceiveInfo.Save(stream);
        }
        // The count is refreshed from the list before writing. This makes the count byte match the
        // pairs that follow, and later GetLength calls see the same value.
        lastRewardCount = (byte)lastReward.Count;
        RENVIVIA.Translator.Serializer.SaveByte(stream, lastRewardCount);
        for (int i = 0; i < lastRewardCount; i++) {
            // Each RefreshReward is written inline as a short type then an int amount, with no
            // nested Save. Load reads them back in that order.
            RENVIVIA.Translator.Serializer.SaveShort(stream, lastReward[i].packItemType);
            RENVIVIA.Translator.Serializer.SaveInt(stream, lastReward[i].packItemAmount);
        }
    }

    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID) {
                throw new RENVIVIA.RENVIVIAException("RES_V244_OpenDailyLevel.Load() - Invalid message identifier");
            }
        }
        lastTime = RENVIVIA.Translator.Serializer.LoadInt(stream);
        isInRank = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        // When isInRank is false these three fields are not read and keep whatever values they
        // held before this Load.
        if (isInRank) {
            myLevelScroe = RENVIVIA.Translator.Serializer.LoadInt(stream);
            myLevelTimes = RENVIVIA.Translator.Serializer.LoadByte(stream);
            myRank = RENVIVIA.Translator.Serializer.LoadInt(stream);
        }
        rewardRankList.Clear();
        rewardRankListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
        for (int i = 0; i < rewardRankListCount; i++) {
            DailyLevelRewardInfoBean rewardInfo = new DailyLevelRewardInfoBean();
            rewardInfo.Load(stream);
            rewardRankList.Add(rewardInfo);
        }
        // The short read here is cast straight to CommonRewardType, so any value from the stream
        // is accepted, including one with no named member.
        partakeReward.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadShort(stream);
        partakeReward.rewardAmount = (uint)RENVIVIA.Translator.Serializer.LoadInt(stream);
        firstList.Clear();
        firstListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
        for (int i = 0; i < firstListCount; i++) {
            DailyLevelRank rank = new DailyLevelRank();
            rank.Load(stream);
            firstList.Add(rank);
        }
        maxLevelTimes = RENVIVIA.Translator.Serializer.LoadByte(stream);
        isGetKing = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        if (isGetKing) {
            myKingCount = RENVIVIA.Translator.Serializer.LoadShort(stream);
            myKingRank = RENVIVIA.Translator.Serializer.LoadInt(stream);
        }
        isCollectGet = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        if (isCollectGet) {
            myCollectRewardReceiveStatus.Load(stream);
        }
        collectRewardMapCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
        // Entries are first read in wire order into a temporary list, while their keys are
        // collected alongside.
        List<DailyLevelCollectRewardInfo> tempCollectRewardList = new List<DailyLevelCollectRewardInfo>();
        List<int> keyList = new List<int>();
        for (int i = 0; i < collectRewardMapCount; i++) {
            DailyLevelCollectRewardInfo collectInfo = new DailyLevelCollectRewardInfo();
            collectInfo.Load(stream);
            tempCollectRewardList.Add(collectInfo);
            keyList.Add(collectInfo._key);
        }
        // After sorting, each key in ascending order picks its matching entry, so
        // collectRewardList ends up ordered by key. For example, entries read with keys 3, 1, 2
        // are stored as 1, 2, 3.
        keyList.Sort();
        for (int j = 0; j < collectRewardMapCount; j++) {
            foreach (DailyLevelCollectRewardInfo candidate in tempCollectRewardList) {
                if (keyList[j] == candidate._key) {
                    collectRewardList.Add(candidate);
                    break;
                }
            }
        }
        isHaveReceiveReward = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
        if (isHaveReceiveReward) {
            rewardReceiveInfo.Load(stream);
        }
        // Cleared before reading so a reused instance holds only the pairs from this stream.
        lastReward.Clear();
        lastRewardCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
        for (int i = 0; i < lastRewardCount; i++) {
            RefreshReward reward = new RefreshReward();
            reward.packItemType = RENVIVIA.Translator.Serializer.LoadShort(stream);
            reward.packItemAmount = RENVIVIA.Translator.Serializer.LoadInt(stream);
            lastReward.Add(reward);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
