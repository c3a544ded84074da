using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Request for a level-clear reward; on the wire it is the message id (unless a sub-message), then
/// userNo, then levelNo, in that order.
/// </summary>
public sealed class REQ_LevelClearReward : IMessage

{

  /* Defines the message type. */
  public const int nMsgID = 174522634;
  /* If true, the message is processed as a sub-message and the message type will not be translated byn GetLength() and Save(). Use a message wrapper to serialize the message. */
  private bool bSubMessageFlag;

  /* fields */
  public long userNo;
  public int levelNo;


  /* default initializer (.ctor) */
  public REQ_LevelClearReward()
  {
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
    // The id is counted only for a top-level message, matching Save and Load, so the three must
    // agree on the flag.
    if (bSubMessageFlag == false)
    {
      nFieldBytes += Serializer.GetIntLength(nMsgID);      
    }    
    nFieldBytes += Serializer.GetLongLength(userNo);
    nFieldBytes += Serializer.GetIntLength(levelNo);
    return nFieldBytes;
  }

  /* Serializes the message to a binary stream. */
  public override void Save(BinaryWriter stream)
  {
    if (bSubMessageFlag == false)
    {
      // HostToNetworkOrder writes the id big-endian, so a reader on any host sees the same 4
      // bytes.
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    

    // Field order must match Load exactly; the format has no field tags, so swapping two writes
    // shifts every later value.
    Serializer.SaveLong(stream, userNo);
    Serializer.SaveInt(stream, levelNo);
  }

  /* Deserializes the message from a binary stream. */
  public override void Load(BinaryReader stream) 
  {
    if (bSubMessageFlag == false)
    {
      int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      // A mismatched id means the stream holds a different message, so loading stops before any
      // field is overwritten.
      if (nMessageID != nMsgID )
      {
        throw new RENVIVIAException("REQ_LevelClearReward.Load() - Invalid message identifier");
      }
    }
    
    userNo = Serializer.LoadLong(stream);
    levelNo = Serializer.LoadInt(stream);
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
