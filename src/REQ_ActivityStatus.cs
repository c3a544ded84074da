using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA.Translator;


using RENVIVIA;

public sealed class REQ_ActivityStatus : RENVIVIA.IMessage
{

  public const int nMsgID = 10200;
  
  //Message sub messages reduce network data, auto processed while save and load data, dont write subMessageFlag into message data frame 
  private bool bSubMessageFlag; 
  

    public REQ_ActivityStatus()
    {
      bSubMessageFlag = false;
    }
    #if __USE_HTTP__
        #if __USE_GF__
        public override System.Collections.Generic.Dictionary<string,string> GetPostDictionary()
        {
            return new System.Collections.Generic.Dictionary<string,string>()
            {
							
            };
        }
        #else
        public override System.Collections.Hashtable GetPostHashTable()
        {
            System.Collections.Hashtable _table = new System.Collections.Hashtable();
							
            return _table;
        }
    #endif //__USE_GF__
  #endif //__USE_HTTP__
    
  public override int GetID()
  {
    return nMsgID;
  }

  public override int GetLength() 
  {
    int nLength = 0;

    if(!bSubMessageFlag)
    {
      nLength += Serializer.GetIntLength(nMsgID);
    }
    

    return nLength;
  }

  public override void Save(System.IO.BinaryWriter stream) 
  {
    if(!bSubMessageFlag)
    {
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    
  }

  public override void Load(System.IO.BinaryReader stream) 
  {
    if(!bSubMessageFlag)
    {
      int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    if(msgid != nMsgID)
    {
        throw new RENVIVIAException("REQ_ActivityStatus.Load() - Invalid message identifier");
    }
    }
    
  }

  public override void SetSubMessageFlag(bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }
  
  public override bool GetSubMessageFlag()
  {
    return bSubMessageFlag;
  }
}
