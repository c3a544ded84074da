using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA.Translator;


using RENVIVIA;

public sealed class REQ_Advice : RENVIVIA.IMessage
{

  public const int nMsgID = 10190;
  
  //Message sub messages reduce network data, auto processed while save and load data, dont write subMessageFlag into message data frame 
  private bool bSubMessageFlag; 
  
  public long userNo;

  public byte type;

  public string data;

    public REQ_Advice()
    {
      bSubMessageFlag = false;
    }
    #if __USE_HTTP__
        #if __USE_GF__
        public override System.Collections.Generic.Dictionary<string,string> GetPostDictionary()
        {
            return new System.Collections.Generic.Dictionary<string,string>()
            {
							{"userNo", userNo.ToString()},{"type", type.ToString()},{"data", data.ToString()}
            };
        }
        #else
        public override System.Collections.Hashtable GetPostHashTable()
        {
            System.Collections.Hashtable _table = new System.Collections.Hashtable();
							_table.Add("userNo",userNo.ToString());_table.Add("type",type.ToString());_table.Add("data",data.ToString());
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
    
    nLength += Serializer.GetLongLength(userNo);

    nLength += Serializer.GetByteLength(type);

    
    nLength += Serializer.GetStringLength(data, "utf-8");
    return nLength;
  }

  public override void Save(System.IO.BinaryWriter stream) 
  {
    if(!bSubMessageFlag)
    {
      stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }
    
    Serializer.SaveLong(stream, userNo); 

    Serializer.SaveByte(stream, type); 

    
    Serializer.SaveString(stream, data, "utf-8"); 

  }

  public override void Load(System.IO.BinaryReader stream) 
  {
    if(!bSubMessageFlag)
    {
      int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    if(msgid != nMsgID)
    {
        throw new RENVIVIAException("REQ_Advice.Load() - Invalid message identifier");
    }
    }
    
    userNo = (long)Serializer.LoadLong(stream);

    type = (byte)Serializer.LoadByte(stream);

    
    data = (string)Serializer.LoadString(stream, "utf-8"); 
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
