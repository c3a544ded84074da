using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Reward reply: error code, reward type, then a 4-byte count followed by that many Reward
/// sub-messages.
/// </summary>
public sealed class RES_LevelClearReward : IMessage

{

  /* Defines the message type. */
  public const int nMsgID = 37066394;
  /* If true, the message is processed as a sub-message and the message type will not be translated byn GetLength() and Save(). Use a message wrapper to serialize the message. */
  private bool bSubMessageFlag;

  /* fields */
  public int nErrCode;
  public uint levelClearRewardType;
  public List<Reward> rewardList;


  /* default initializer (.ctor) */
  public RES_LevelClearReward()
  {
    rewardList = new List<Reward>();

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
    nFieldBytes += Serializer.GetIntLength(nErrCode);
    nFieldBytes += Serializer.GetUIntLength(levelClearRewardType);
    // Four bytes for the Int32 element count written before the list, even when the list is empty.
    nFieldBytes += 4;
    foreach (IMessage item in rewardList)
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
    

    Serializer.SaveInt(stream, nErrCode);
    Serializer.SaveUInt(stream, levelClearRewardType);
    // The count is written as a full big-endian Int32; an empty list still costs these 4 bytes.
    stream.Write(IPAddress.HostToNetworkOrder(rewardList.Count));
    foreach (IMessage item in rewardList)
    {
      Serializer.SaveMessage(stream, item);
    }
  }

  /* Deserializes the message from a binary stream. */
  public override void Load(BinaryReader stream) 
  {
    if (bSubMessageFlag == false)
    {
      int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMessageID != nMsgID )
      {
        throw new RENVIVIAException("RES_LevelClearReward.Load() - Invalid message identifier");
      }
    }
    
    nErrCode = Serializer.LoadInt(stream);
    levelClearRewardType = Serializer.LoadUInt(stream);
    // Clearing first keeps a reused instance from appending onto rewards from an earlier Load.
    rewardList.Clear();
    // A count of zero or less reads no elements and leaves the list empty.
    int nrewardListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < nrewardListCount; i++)
    {
      Reward val = new Reward();
      // Each Reward is read through the Serializer as a sub-message, so it must be read in the
      // same way it was saved.
      Serializer.LoadMessage(stream,val);
      rewardList.Add(val);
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
