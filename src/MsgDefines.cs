/*
 * Defines binary wire messages that each write and read their fields in a fixed order through the
 * shared Serializer helpers. Each class pairs GetLength, Save and Load, and all three must walk
 * the same fields in the same order and under the same conditions, or a reader ends up misaligned.
 * A private sub-message flag, false after construction, decides whether a four-byte message
 * identifier leads the data; Load throws RENVIVIAException when that identifier does not match.
 * Some layouts vary with a field: a boolean, an error code or a count byte decides how many
 * further entries follow. Nested records are written and read through Serializer.SaveMessage and
 * LoadMessage.
 */
using System;
using System.Collections.Generic;
using RENVIVIA;
using System.Net;
using System.IO;
using RENVIVIA.Translator;

/// <summary>
/// Layout: header, level id, completion flag, score, medal, consume flag, a short count, then one
/// short per consumed item only when isItemConsumeOnLevelStart is false, and finally the nested
/// inGameStat message.
/// </summary>
public sealed class REQ_PlayAdvanceLevelResult : IMessage
{
  /// <summary>
  /// The same value also appears as a literal in GetID, GetLength, Save and Load, so changing the
  /// identifier means editing all five places together.
  /// </summary>
  public const int nMsgID = 10370;
  /// <summary>
  /// When true, GetLength, Save and Load all skip the four-byte identifier, so both the writing and
  /// the reading side must agree on this setting.
  /// </summary>
  private bool bSubMessageFlag;
  public short levelId;
  public bool isComplete;
  public int score;
  public byte medal;
  public bool isItemConsumeOnLevelStart;
  /// <summary>
  /// Load fills this from the stream. Save writes lstConsumProp.Count in its place, and GetLength
  /// uses this field only for the size of the count slot.
  /// </summary>
  public short consumPropCount;
  public List<CommonRewardType> lstConsumProp;
  /// <summary>
  /// Created in the constructor so that GetLength, Save and Load always have an instance to size,
  /// write or fill.
  /// </summary>
  public RENVIVIAInGameStat inGameStat;

  public REQ_PlayAdvanceLevelResult()
  {
    this.lstConsumProp = new List<CommonRewardType>();
    this.inGameStat = new RENVIVIAInGameStat();
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10370;
  }

  public override int GetLength()
  {
    int a = 0;
    // The identifier is counted only for a top-level message, which mirrors the header check in
    // Save and Load.
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10370);
    int num = a + Serializer.GetShortLength(this.levelId) + Serializer.GetBooleanLength(this.isComplete) + Serializer.GetIntLength(this.score) + Serializer.GetByteLength(this.medal) + Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart) + Serializer.GetShortLength(this.consumPropCount);
    // Item entries are counted under the same condition Save and Load use to write and read them;
    // when the flag is true, only the count slot is sized.
    if (!this.isItemConsumeOnLevelStart)
    {
      using (List<CommonRewardType>.Enumerator enumerator = this.lstConsumProp.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          CommonRewardType current = enumerator.Current;
          num += Serializer.GetShortLength((short) current);
        }
      }
    }
    return num + Serializer.GetMessageLength((IMessage) this.inGameStat);
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10370));
    Serializer.SaveShort(stream, this.levelId);
    Serializer.SaveBoolean(stream, this.isComplete);
    Serializer.SaveInt(stream, this.score);
    Serializer.SaveByte(stream, this.medal);
    Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);
    // The count is written even when the items that follow are skipped. A reader therefore always
    // finds the count slot before it checks the flag.
    Serializer.SaveShort(stream, (short) this.lstConsumProp.Count);
    if (!this.isItemConsumeOnLevelStart)
    {
      using (List<CommonRewardType>.Enumerator enumerator = this.lstConsumProp.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          CommonRewardType current = enumerator.Current;
          Serializer.SaveShort(stream, (short) current);
        }
      }
    }
    Serializer.SaveMessage(stream, (IMessage) this.inGameStat);
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      // Reading the header consumes four bytes whether or not it matches. On a mismatch the
      // exception leaves the stream past the header.
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10370)
        throw new RENVIVIAException("REQ_PlayAdvanceLevelResult.Load() - Invalid message identifier");
    }
    this.levelId = Serializer.LoadShort(stream);
    this.isComplete = Serializer.LoadBoolean(stream);
    this.score = Serializer.LoadInt(stream);
    this.medal = Serializer.LoadByte(stream);
    this.isItemConsumeOnLevelStart = Serializer.LoadBoolean(stream);
    this.consumPropCount = Serializer.LoadShort(stream);
    // Example: with the flag false and a count of 3, three shorts are read and appended to
    // lstConsumProp. With the flag true, no items are read and the count is kept only in
    // consumPropCount.
    if (!this.isItemConsumeOnLevelStart)
    {
      for (int index = 0; index < this.consumPropCount; ++index)
      {
        // Each item is carried on the wire as a short and cast back to CommonRewardType.
        CommonRewardType commonRewardType = (CommonRewardType) Serializer.LoadShort(stream);
        this.lstConsumProp.Add(commonRewardType);
      }
    }
    // The nested stat message is read into the inGameStat instance the constructor creates.
    Serializer.LoadMessage(stream, (IMessage) this.inGameStat);
  }

  /// <summary>
  /// GetLength, Save and Load each read this flag when they run, so set it before calling any of
  /// them.
  /// </summary>
  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}

/// <summary>
/// Fixed layout with no lists or conditions: header, result code, level id, completion flag, score
/// and medal, in that order.
/// </summary>
public sealed class RES_PlayAdvanceLevelResult : IMessage
{
  public const int nMsgID = 10371;
  private bool bSubMessageFlag;
  public int resultCode;
  public short levelID;
  public bool isComplete;
  public int score;
  public byte medal;

  public RES_PlayAdvanceLevelResult()
  {
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10371;
  }

  public override int GetLength()
  {
    int a = 0;
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10371);
    return a + Serializer.GetIntLength(this.resultCode) + Serializer.GetShortLength(this.levelID) + Serializer.GetBooleanLength(this.isComplete) + Serializer.GetIntLength(this.score) + Serializer.GetByteLength(this.medal);
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10371));
    // Field order here must stay the same as in Load and GetLength. Swapping two writes would
    // shift every later field for the reader.
    Serializer.SaveInt(stream, this.resultCode);
    Serializer.SaveShort(stream, this.levelID);
    Serializer.SaveBoolean(stream, this.isComplete);
    Serializer.SaveInt(stream, this.score);
    Serializer.SaveByte(stream, this.medal);
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10371)
        throw new RENVIVIAException("RES_PlayAdvanceLevelResult.Load() - Invalid message identifier");
    }
    // Reads fields in exactly the order Save writes them.
    this.resultCode = Serializer.LoadInt(stream);
    this.levelID = Serializer.LoadShort(stream);
    this.isComplete = Serializer.LoadBoolean(stream);
    this.score = Serializer.LoadInt(stream);
    this.medal = Serializer.LoadByte(stream);
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}

/// <summary>
/// Carries a single short after the optional identifier.
/// </summary>
public sealed class RES_ConsumProp : IMessage
{
  public const int nMsgID = 10372;
  private bool bSubMessageFlag;
  public short propID;

  public RES_ConsumProp()
  {
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10372;
  }

  public override int GetLength()
  {
    int a = 0;
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10372);
    return a + Serializer.GetShortLength(this.propID);
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10372));
    Serializer.SaveShort(stream, this.propID);
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10372)
        throw new RENVIVIAException("RES_ConsumProp.Load() - Invalid message identifier");
    }
    this.propID = Serializer.LoadShort(stream);
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}

/// <summary>
/// Layout: optional identifier, then a long user number and a short level id.
/// </summary>
public sealed class REQ_GetAdvanceReward : IMessage
{
  public const int nMsgID = 10380;
  private bool bSubMessageFlag;
  public long userNo;
  public short levelID;

  public REQ_GetAdvanceReward()
  {
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10380;
  }

  public override int GetLength()
  {
    int a = 0;
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10380);
    return a + Serializer.GetLongLength(this.userNo) + Serializer.GetShortLength(this.levelID);
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10380));
    // The long is written before the short; Load reads them in the same order.
    Serializer.SaveLong(stream, this.userNo);
    Serializer.SaveShort(stream, this.levelID);
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10380)
        throw new RENVIVIAException("REQ_GetAdvanceReward.Load() - Invalid message identifier");
    }
    this.userNo = Serializer.LoadLong(stream);
    this.levelID = Serializer.LoadShort(stream);
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}

/// <summary>
/// Layout depends on errorCode. Only when it is zero do the reward count byte and the nested reward
/// records follow.
/// </summary>
public sealed class RES_GetAdvanceReward : IMessage
{
  public const int nMsgID = 10381;
  private bool bSubMessageFlag;
  public int errorCode;
  public byte rewardCount;
  public List<RES_RewardProp> lstReward;

  public RES_GetAdvanceReward()
  {
    this.lstReward = new List<RES_RewardProp>();
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10381;
  }

  public override int GetLength()
  {
    int a = 0;
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10381);
    int num = a + Serializer.GetIntLength(this.errorCode);
    // Example: with errorCode 5 the length is the header plus one int. With errorCode 0 and two
    // rewards, it adds one byte and the length of each of the two nested records.
    if (this.errorCode == 0)
    {
      num += Serializer.GetByteLength(this.rewardCount);
      for (int index = 0; index < this.lstReward.Count; ++index)
        num += Serializer.GetMessageLength((IMessage) this.lstReward[index]);
    }
    return num;
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10381));
    Serializer.SaveInt(stream, this.errorCode);
    // A non-zero error code ends the message here, so rewardCount and lstReward are not written at
    // all.
    if (this.errorCode != 0)
      return;
    // Load reads exactly rewardCount records, so this byte has to equal the number of entries in
    // lstReward or the reader will misread what follows.
    Serializer.SaveByte(stream, this.rewardCount);
    using (List<RES_RewardProp>.Enumerator enumerator = this.lstReward.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        RES_RewardProp current = enumerator.Current;
        Serializer.SaveMessage(stream, (IMessage) current);
      }
    }
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10381)
        throw new RENVIVIAException("RES_GetAdvanceReward.Load() - Invalid message identifier");
    }
    this.errorCode = Serializer.LoadInt(stream);
    // Mirrors the early return in Save. On an error, rewardCount and lstReward keep their prior
    // values.
    if (this.errorCode != 0)
      return;
    this.rewardCount = Serializer.LoadByte(stream);
    // Example: a count byte of 2 makes this loop read two nested records, one after another. The
    // byte type limits a message to 255 rewards.
    for (int index = 0; index < this.rewardCount; ++index)
    {
      // A new instance per entry gives every record in lstReward its own object instead of sharing
      // one.
      RES_RewardProp resRewardProp = new RES_RewardProp();
      Serializer.LoadMessage(stream, (IMessage) resRewardProp);
      this.lstReward.Add(resRewardProp);
    }
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}

/// <summary>
/// Nested reward record of two ints, a type and a count, with its own identifier unless flagged as
/// a sub-message.
/// </summary>
public sealed class RES_RewardProp : IMessage
{
  public const int nMsgID = 10382;
  private bool bSubMessageFlag;
  public int rewardType;
  public int rewardCount;

  public RES_RewardProp()
  {
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10382;
  }

  public override int GetLength()
  {
    int a = 0;
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10382);
    return a + Serializer.GetIntLength(this.rewardType) + Serializer.GetIntLength(this.rewardCount);
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10382));
    Serializer.SaveInt(stream, this.rewardType);
    Serializer.SaveInt(stream, this.rewardCount);
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10382)
        throw new RENVIVIAException("RES_RewardProp.Load() - Invalid message identifier");
    }
    this.rewardType = Serializer.LoadInt(stream);
    this.rewardCount = Serializer.LoadInt(stream);
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}

/// <summary>
/// Layout: optional identifier, long user number, short level number and a rank type byte.
/// </summary>
public sealed class REQ_GetLevelScoreRankInfo : IMessage
{
  public const int nMsgID = 10060;
  private bool bSubMessageFlag;
  public long userNo;
  public short levelNo;
  public byte rankType;

  public REQ_GetLevelScoreRankInfo()
  {
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10060;
  }

  public override int GetLength()
  {
    int a = 0;
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10060);
    return a + Serializer.GetLongLength(this.userNo) + Serializer.GetShortLength(this.levelNo) + Serializer.GetByteLength(this.rankType);
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10060));
    Serializer.SaveLong(stream, this.userNo);
    Serializer.SaveShort(stream, this.levelNo);
    Serializer.SaveByte(stream, this.rankType);
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10060)
        throw new RENVIVIAException("REQ_GetLevelScoreRankInfo.Load() - Invalid message identifier");
    }
    this.userNo = Serializer.LoadLong(stream);
    this.levelNo = Serializer.LoadShort(stream);
    this.rankType = Serializer.LoadByte(stream);
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}

/// <summary>
/// Layout: optional identifier, myRank, a count byte, then that many nested rank entries. Unlike
/// RES_GetAdvanceReward, the list is written with no condition.
/// </summary>
public sealed class RES_GetLevelScoreRankInfo : IMessage
{
  public const int nMsgID = 10061;
  private bool bSubMessageFlag;
  public int myRank;
  public byte lstCount;
  public List<RES_GetLevelScoreRankInfoListData> lst;

  public RES_GetLevelScoreRankInfo()
  {
    this.lst = new List<RES_GetLevelScoreRankInfoListData>();
    this.bSubMessageFlag = false;
  }

  public override int GetID()
  {
    return 10061;
  }

  public override int GetLength()
  {
    int a = 0;
    if (!this.bSubMessageFlag)
      a += Serializer.GetIntLength(10061);
    // The count byte is always sized, and each list entry adds its own nested message length.
    int num = a + Serializer.GetIntLength(this.myRank) + Serializer.GetByteLength(this.lstCount);
    for (int index = 0; index < this.lst.Count; ++index)
      num += Serializer.GetMessageLength((IMessage) this.lst[index]);
    return num;
  }

  public override void Save(BinaryWriter stream)
  {
    if (!this.bSubMessageFlag)
      stream.Write(IPAddress.HostToNetworkOrder(10061));
    Serializer.SaveInt(stream, this.myRank);
    // Load reads exactly lstCount entries after this byte, so lstCount must equal lst.Count when
    // saving.
    Serializer.SaveByte(stream, this.lstCount);
    using (List<RES_GetLevelScoreRankInfoListData>.Enumerator enumerator = this.lst.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        RES_GetLevelScoreRankInfoListData current = enumerator.Current;
        Serializer.SaveMessage(stream, (IMessage) current);
      }
    }
  }

  public override void Load(BinaryReader stream)
  {
    if (!this.bSubMessageFlag)
    {
      int hostOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (hostOrder != 10061)
        throw new RENVIVIAException("RES_GetLevelScoreRankInfo.Load() - Invalid message identifier");
    }
    this.myRank = Serializer.LoadInt(stream);
    this.lstCount = Serializer.LoadByte(stream);
    // Example: a count byte of 0 reads no entries and leaves lst unchanged. The byte type limits
    // the list to 255 entries.
    for (int index = 0; index < this.lstCount; ++index)
    {
      // Each entry gets a fresh object before LoadMessage fills it, then it is appended in stream
      // order.
      RES_GetLevelScoreRankInfoListData scoreRankInfoListData = new RES_GetLevelScoreRankInfoListData();
      Serializer.LoadMessage(stream, (IMessage) scoreRankInfoListData);
      this.lst.Add(scoreRankInfoListData);
    }
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  public override bool GetSubMessageFlag()
  {
    return this.bSubMessageFlag;
  }
}
