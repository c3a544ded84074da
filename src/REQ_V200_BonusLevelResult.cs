using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Bonus-level result sent to the server; the equipped item list is present on the wire only when
/// isItemConsumeOnLevelStart is false.
/// </summary>
public sealed class REQ_V200_BonusLevelResult : IMessage

{

  /* Defines the message type. */
  public const int nMsgID = 136598042;
  /* If true, the message is processed as a sub-message and the message type will not be translated byn GetLength() and Save(). Use a message wrapper to serialize the message. */
  private bool bSubMessageFlag;

  /* fields */
  public int levelId;
  public bool isComplete;
  public int score;
  public byte medal;
  public bool isItemConsumeOnLevelStart;
  public List<CommonRewardType> equippedItemIdList;
  public RENVIVIAInGameStat inGameStat;


  /* default initializer (.ctor) */
  public REQ_V200_BonusLevelResult()
  {
    equippedItemIdList = new List<CommonRewardType>();

    inGameStat = new RENVIVIAInGameStat();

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
    if (bSubMessageFlag == false)
    {
      nFieldBytes += Serializer.GetIntLength(nMsgID);      
    }    
    nFieldBytes += Serializer.GetIntLength(levelId);
    nFieldBytes += Serializer.GetBooleanLength(isComplete);
    nFieldBytes += Serializer.GetIntLength(score);
    nFieldBytes += Serializer.GetByteLength(medal);
    nFieldBytes += Serializer.GetBooleanLength(isItemConsumeOnLevelStart);
    // This condition must stay the same in GetLength, Save and Load, or the length and the read
    // position drift from the bytes.
    if (isItemConsumeOnLevelStart == false)
    {
      // One byte for the item count, matching the single-byte write in Save.
      nFieldBytes += 1;
      foreach (CommonRewardType item in this.equippedItemIdList)
      {
        // Each item is stored as a 16-bit short, so CommonRewardType values have to fit in a
        // short.
        nFieldBytes += Serializer.GetShortLength((short)item);
      }
    }    
    nFieldBytes += Serializer.GetMessageLength(inGameStat);
    return nFieldBytes;
  }

  /* Serializes the message to a binary stream. */
  public override void Save(BinaryWriter stream)
  {
    if (bSubMessageFlag == false)
    {
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    

    Serializer.SaveInt(stream, levelId);
    Serializer.SaveBoolean(stream, isComplete);
    Serializer.SaveInt(stream, score);
    Serializer.SaveByte(stream, medal);
    Serializer.SaveBoolean(stream, isItemConsumeOnLevelStart);
    if (isItemConsumeOnLevelStart == false)
    {
      // The count is one byte, so lists longer than 255 wrap; e.g. 257 items write a count of 1
      // while all 257 shorts are still written.
      stream.Write((byte)this.equippedItemIdList.Count);
      foreach (CommonRewardType item in this.equippedItemIdList)
      {
        Serializer.SaveShort(stream, (short)item);
      }
    }    
    // inGameStat comes last and is always written, so the conditional block must sit before it.
    Serializer.SaveMessage(stream, inGameStat);
  }

  /* Deserializes the message from a binary stream. */
  public override void Load(BinaryReader stream) 
  {
    if (bSubMessageFlag == false)
    {
      int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMessageID != nMsgID )
      {
        throw new RENVIVIAException("REQ_V200_BonusLevelResult.Load() - Invalid message identifier");
      }
    }
    
    levelId = Serializer.LoadInt(stream);
    isComplete = Serializer.LoadBoolean(stream);
    score = Serializer.LoadInt(stream);
    medal = Serializer.LoadByte(stream);
    isItemConsumeOnLevelStart = Serializer.LoadBoolean(stream);
    if (isItemConsumeOnLevelStart == false)
    {
      // Cleared only inside the branch, so when items were consumed at start a reused instance
      // keeps its old list.
      this.equippedItemIdList.Clear();
      // ReadByte returns -1 at end of stream, and the loop then reads nothing.
      int equippedItemIdListCount = stream.ReadByte();
      for (int i = 0; i < equippedItemIdListCount; i++)
      {
        CommonRewardType val = (CommonRewardType)Serializer.LoadShort(stream);
        this.equippedItemIdList.Add(val);
      }
    }    
    Serializer.LoadMessage(stream,inGameStat);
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
