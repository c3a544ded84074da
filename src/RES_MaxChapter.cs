using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Reply holding only the highest unlocked chapter as an unsigned 32-bit value.
/// </summary>
public sealed class RES_MaxChapter : IMessage

{

  /* Defines the message type. */
  public const int nMsgID = 160220186;
  /* If true, the message is processed as a sub-message and the message type will not be translated byn GetLength() and Save(). Use a message wrapper to serialize the message. */
  private bool bSubMessageFlag;

  /* fields */
  public uint maxChapter;


  /* default initializer (.ctor) */
  public RES_MaxChapter()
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
    if (bSubMessageFlag == false)
    {
      nFieldBytes += Serializer.GetIntLength(nMsgID);      
    }    
    // With the id, a top-level message is 8 bytes, assuming each 32-bit helper counts 4; as a
    // sub-message only the chapter remains.
    nFieldBytes += Serializer.GetUIntLength(maxChapter);
    return nFieldBytes;
  }

  /* Serializes the message to a binary stream. */
  public override void Save(BinaryWriter stream)
  {
    if (bSubMessageFlag == false)
    {
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    

    // The unsigned chapter needs the UInt helpers on both sides; a signed read would turn values
    // above 2147483647 negative.
    Serializer.SaveUInt(stream, maxChapter);
  }

  /* Deserializes the message from a binary stream. */
  public override void Load(BinaryReader stream) 
  {
    if (bSubMessageFlag == false)
    {
      int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      // Throwing here keeps the chapter value from a previous Load when the id does not match.
      if (nMessageID != nMsgID )
      {
        throw new RENVIVIAException("RES_MaxChapter.Load() - Invalid message identifier");
      }
    }
    
    maxChapter = Serializer.LoadUInt(stream);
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
