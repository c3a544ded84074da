using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA.Translator;


using RENVIVIA;

public sealed class RES_SignInfo : RENVIVIA.IMessage
{

  public const int nMsgID = 10171;
  
  //Message sub messages reduce network data, auto processed while save and load data, dont write subMessageFlag into message data frame 
  private bool bSubMessageFlag; 
  
  public bool canSign;

  public byte signDay;

  public byte repairDay;

  public Reward repairCost;

  public List<SignReward> rewards;

    public RES_SignInfo()
    {
      
      rewards = new List<SignReward>();
      
      bSubMessageFlag = false;
    }
    #if __USE_HTTP__
        #if __USE_GF__
        public override System.Collections.Generic.Dictionary<string,string> GetPostDictionary()
        {
            return new System.Collections.Generic.Dictionary<string,string>()
            {
							{"canSign", canSign.ToString()},{"signDay", signDay.ToString()},{"repairDay", repairDay.ToString()},{"repairCost", repairCost.ToString()},{"rewards", rewards.ToString()}
            };
        }
        #else
        public override System.Collections.Hashtable GetPostHashTable()
        {
            System.Collections.Hashtable _table = new System.Collections.Hashtable();
							_table.Add("canSign",canSign.ToString());_table.Add("signDay",signDay.ToString());_table.Add("repairDay",repairDay.ToString());_table.Add("repairCost",repairCost.ToString());_table.Add("rewards",rewards.ToString());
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
    
    nLength += Serializer.GetBooleanLength(canSign);

    nLength += Serializer.GetByteLength(signDay);

    nLength += Serializer.GetByteLength(repairDay);

    nLength += Serializer.GetIntLength((int)this.repairCost.rewardType);
    nLength += Serializer.GetIntLength((int)this.repairCost.rewardAmount);

    nLength +=1;
    for (int i = 0; i < this.rewards.Count; ++i)
    {
        SignReward item = (SignReward)this.rewards[i];
        nLength += Serializer.GetByteLength(item.getDay_seq());
         nLength +=1;
        for(int j= 0;j<item.getRewardList().Count;j++)
        {
             nLength += Serializer.GetIntLength((int)item.getRewardList()[j].rewardType);
             nLength += Serializer.GetIntLength((int)item.getRewardList()[j].rewardAmount);
         }
        nLength += Serializer.GetBooleanLength(item.getSpecial_day());
    }
    


    return nLength;
  }

  public override void Save(System.IO.BinaryWriter SaveStream) 
  {
    if(!bSubMessageFlag)
    {
      Serializer.SaveInt(SaveStream, nMsgID);
    }
    
    Serializer.SaveBoolean(SaveStream, canSign); 

    Serializer.SaveByte(SaveStream, signDay); 

    Serializer.SaveByte(SaveStream, repairDay); 

    Serializer.SaveInt(SaveStream, (int)this.repairCost.rewardType);
    Serializer.SaveInt(SaveStream, (int)this.repairCost.rewardAmount);

    Serializer.SaveByte(SaveStream, (byte)rewards.Count);
    for (int i = 0; i < this.rewards.Count; ++i)
    {
        SignReward item = (SignReward)this.rewards[i];
        Serializer.SaveByte(SaveStream, (byte)item.getDay_seq());
        int count = item.getRewardList().Count;
        Serializer.SaveByte(SaveStream, (byte)count);

        for (int j = 0; j < count; j++)
        {
            Serializer.SaveInt(SaveStream, (int)item.getRewardList()[j].rewardType);
            Serializer.SaveInt(SaveStream, (int)item.getRewardList()[j].rewardAmount);

        }

        Serializer.SaveBoolean(SaveStream, item.getSpecial_day());
    }
 
  }

  public override void Load(System.IO.BinaryReader stream) 
  {
    if(!bSubMessageFlag)
    {
      int msgid = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    if(msgid != nMsgID)
    {
        throw new RENVIVIAException("RES_SignInfo.Load() - Invalid message identifier");
    }
    }
    
    canSign = (bool)Serializer.LoadBoolean(stream);

    signDay = (byte)Serializer.LoadByte(stream);

    repairDay = (byte)Serializer.LoadByte(stream);

    Reward repairCost = new Reward();
    repairCost.rewardType = (CommonRewardType)Serializer.LoadUInt(stream);
    repairCost.rewardAmount = Serializer.LoadUInt(stream);
    this.repairCost = repairCost;

    this.rewards.Clear();
    byte repairReardCount = Serializer.LoadByte(stream);

    for (int i = 0; i < repairReardCount; ++i)
    {
        SignReward item = new SignReward();
        item.setDay_seq((byte)Serializer.LoadByte(stream));

        byte list_count = Serializer.LoadByte(stream);

        for (int j = 0;j< list_count;j++)
        {
            Reward reward = new Reward();
            reward.rewardType = (CommonRewardType)Serializer.LoadUInt(stream);
            reward.rewardAmount = Serializer.LoadUInt(stream);
            item.getRewardList().Add(reward);
        }

        item.setSpecial_day((bool)Serializer.LoadBoolean(stream));
        this.rewards.Add(item);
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
