/*
 * Holds the server's reply to a bonus level result (result code, level, score, medal before and
 * after, completion, reward and two ranking lists) and converts it to and from a binary stream.
 * GetLength, Save and Load walk the fields in the same order, so adding or moving a field means
 * changing all three together. Unless the sub-message flag is set, the stream begins with the
 * message id in network byte order, which Load checks against nMsgID and rejects with
 * RENVIVIAException. Each list is written as a two-byte big-endian count followed by its entries,
 * each passed through Serializer.SaveMessage.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V200_BonusLevelResult : IMessage

{

  /* Defines the message type. */
  public const int nMsgID = 243168682;
  /* If true, the message is processed as a sub-message and the message type will not be translated byn GetLength() and Save(). Use a message wrapper to serialize the message. */
  private bool bSubMessageFlag;

  /* fields */
  public int resultCode;
  public int levelId;
  public int score;
  public byte prevMedal;
  public byte medal;
  public bool isComplete;
  public bool isItemConsumeOnLevelStart;
  public int rewardType;
  public int rewardAmount;
  /// <summary>
  /// The constructor creates both lists, so GetLength and Save can iterate them and Load can clear
  /// and refill them in place.
  /// </summary>
  public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking;
  public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking;


  /* default initializer (.ctor) */
  public RES_V200_BonusLevelResult()
  {
    lstFriendLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();

    lstServerLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();

    bSubMessageFlag = false;
  }

  /* Returns the message id. */
  public override int GetID()
  {
    return nMsgID;
 }

  /* Returns the total message length */
  public override int GetLength()
  {
    int  nFieldBytes = 0;       
    // When this is a sub-message, the wrapper writes the id, so its bytes are left out here to
    // match Save.
    if (bSubMessageFlag == false)
    {
      nFieldBytes += Serializer.GetIntLength(nMsgID);      
    }    
    nFieldBytes += Serializer.GetIntLength(resultCode);
    nFieldBytes += Serializer.GetIntLength(levelId);
    nFieldBytes += Serializer.GetIntLength(score);
    nFieldBytes += Serializer.GetByteLength(prevMedal);
    nFieldBytes += Serializer.GetByteLength(medal);
    nFieldBytes += Serializer.GetBooleanLength(isComplete);
    nFieldBytes += Serializer.GetBooleanLength(isItemConsumeOnLevelStart);
    nFieldBytes += Serializer.GetIntLength(rewardType);
    nFieldBytes += Serializer.GetIntLength(rewardAmount);
    // These two bytes are the Int16 count that Save writes before the friend list; with 3 entries,
    // the list adds 2 plus the three entries' lengths.
    nFieldBytes += 2;
    foreach (IMessage item in lstFriendLevelScoreRanking)
    {
      nFieldBytes += Serializer.GetMessageLength(item);
    }
    nFieldBytes += 2;
    foreach (IMessage item in lstServerLevelScoreRanking)
    {
      nFieldBytes += Serializer.GetMessageLength(item);
    }
    return nFieldBytes;
  }

  /* Serializes the message to a binary stream. */
  public override void Save(BinaryWriter stream)
  {
    if (bSubMessageFlag == false)
    {
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    

    Serializer.SaveInt(stream, resultCode);
    Serializer.SaveInt(stream, levelId);
    Serializer.SaveInt(stream, score);
    Serializer.SaveByte(stream, prevMedal);
    Serializer.SaveByte(stream, medal);
    Serializer.SaveBoolean(stream, isComplete);
    Serializer.SaveBoolean(stream, isItemConsumeOnLevelStart);
    Serializer.SaveInt(stream, rewardType);
    Serializer.SaveInt(stream, rewardAmount);
    // The count is cast to short and swapped to big-endian, and BinaryWriter.Write(short) emits
    // exactly two bytes, matching the 2 added in GetLength.
    stream.Write(IPAddress.HostToNetworkOrder((short)lstFriendLevelScoreRanking.Count));
    foreach (IMessage item in lstFriendLevelScoreRanking)
    {
      Serializer.SaveMessage(stream, item);
    }
    stream.Write(IPAddress.HostToNetworkOrder((short)lstServerLevelScoreRanking.Count));
    foreach (IMessage item in lstServerLevelScoreRanking)
    {
      Serializer.SaveMessage(stream, item);
    }
  }

  /* Deserializes the message from a binary stream. */
  public override void Load(BinaryReader stream) 
  {
    if (bSubMessageFlag == false)
    {
      // ReadInt32 consumes four bytes, and NetworkToHostOrder turns the big-endian id back to host
      // order before the comparison.
      int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMessageID != nMsgID )
      {
        throw new RENVIVIAException("RES_V200_BonusLevelResult.Load() - Invalid message identifier");
      }
    }
    
    resultCode = Serializer.LoadInt(stream);
    levelId = Serializer.LoadInt(stream);
    score = Serializer.LoadInt(stream);
    prevMedal = Serializer.LoadByte(stream);
    medal = Serializer.LoadByte(stream);
    isComplete = Serializer.LoadBoolean(stream);
    isItemConsumeOnLevelStart = Serializer.LoadBoolean(stream);
    rewardType = Serializer.LoadInt(stream);
    rewardAmount = Serializer.LoadInt(stream);
    // Clearing first means that loading into a reused object replaces the old entries instead of
    // appending to them.
    lstFriendLevelScoreRanking.Clear();
    // The two-byte count is swapped back to host order; if the result is negative, the loop below
    // runs zero times.
    var lstFriendLevelScoreRankingCount = IPAddress.NetworkToHostOrder(stream.ReadInt16());
    Logger.Log("lstFriendLevelScoreRanking_ItemCount" + lstFriendLevelScoreRankingCount);
    for (int i = 0; i < lstFriendLevelScoreRankingCount; i++)
    {
      FRIEND_LEVEL_SCORE_RANKINGINFO val = new FRIEND_LEVEL_SCORE_RANKINGINFO();
      // Each entry reads its own fields, so all friend entries must be consumed before the server
      // list count is read.
      Serializer.LoadMessage(stream,val);
      lstFriendLevelScoreRanking.Add(val);
    }

    lstServerLevelScoreRanking.Clear();
    // The server list uses the same two-byte count format as the friend list.
    var lstServerLevelScoreRankingCount = IPAddress.NetworkToHostOrder(stream.ReadInt16());
    Logger.Log("lstServerLevelScoreRanking_ItemCount" + lstServerLevelScoreRankingCount);
    for (int i = 0; i < lstServerLevelScoreRankingCount; i++)
    {
      FRIEND_LEVEL_SCORE_RANKINGINFO val = new FRIEND_LEVEL_SCORE_RANKINGINFO();
      Serializer.LoadMessage(stream,val);
      lstServerLevelScoreRanking.Add(val);
    }
  }

  /* Sets the sub message flag. */
	public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  /* Gets the sub message flag. */
  public override bool GetSubMessageFlag() 
  {
    return bSubMessageFlag;
  }
}
