using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Request to use a pet's production skill, carrying only minimonDescId after the message id.
/// </summary>
public sealed class REQ_V220_MinimonProductionSkillUse : IMessage

{

  /* Defines the message type. */
  public const int nMsgID = 190804426;
  /* If true, the message is processed as a sub-message and the message type will not be translated byn GetLength() and Save(). Use a message wrapper to serialize the message. */
  private bool bSubMessageFlag;

  /* fields */
  public int minimonDescId;


  /* default initializer (.ctor) */
  public REQ_V220_MinimonProductionSkillUse()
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
    // Four bytes for the id plus four for minimonDescId when sent top-level, assuming the int
    // helper counts 4.
    nFieldBytes += Serializer.GetIntLength(minimonDescId);
    return nFieldBytes;
  }

  /* Serializes the message to a binary stream. */
  public override void Save(BinaryWriter stream)
  {
    if (bSubMessageFlag == false)
    {
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    

    // minimonDescId is the only field, so Load must read exactly one int after the id check.
    Serializer.SaveInt(stream, minimonDescId);
  }

  /* Deserializes the message from a binary stream. */
  public override void Load(BinaryReader stream) 
  {
    if (bSubMessageFlag == false)
    {
      int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMessageID != nMsgID )
      {
        throw new RENVIVIAException("REQ_V220_MinimonProductionSkillUse.Load() - Invalid message identifier");
      }
    }
    
    minimonDescId = Serializer.LoadInt(stream);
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
