/*
 * Reads and writes the reply to a pet reward refresh under message id 10833. After the optional id
 * prefix comes the error code, and only when it is 0 does a payload follow: pet_id, the two last
 * feed wait times, a boolean that says whether a reward is present, and then the reward's type and
 * amount if it is. GetLength, Save and Load apply the error-code test and the presence test in the
 * same order, so a null reward costs only the flag.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class RES_RefreshPetReward : IMessage
{
    public const int nMsgID = 10833;    
	
	private bool bSubMessageFlag;
	
	public int nErrCode;	
	
	public short pet_id;	
	
	public int last_feed_wait_time;	
	
	public int last_feed_max_wait_time;	
	
	public Reward reward;	
	
	
    public RES_RefreshPetReward()
    {
		
		bSubMessageFlag = false;
    }

    public override int GetID()     
	{
        return nMsgID;
    }

    public override int GetLength()
    {
		int nLength = 0;
		if ( !bSubMessageFlag )
        	nLength += Serializer.GetIntLength(nMsgID);
        nLength += Serializer.GetIntLength(nErrCode);
		// A nonzero error code drops the whole payload, including the reward flag.
		if ( nErrCode == 0 )
		{
        nLength += Serializer.GetShortLength(pet_id);
        nLength += Serializer.GetIntLength(last_feed_wait_time);
        nLength += Serializer.GetIntLength(last_feed_max_wait_time);
		
		// A null reward adds only the presence flag to the length.
		nLength += Serializer.GetBooleanLength(reward != null);
		if( reward != null )
		{
        nLength += Serializer.GetIntLength((int)reward.rewardType);
        nLength += Serializer.GetIntLength((int)reward.rewardAmount);
		}
		}
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		

		if ( !bSubMessageFlag )
	        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
        Serializer.SaveInt(stream, nErrCode);
		if ( nErrCode == 0 )
		{
        Serializer.SaveShort(stream, pet_id);
        Serializer.SaveInt(stream, last_feed_wait_time);
        Serializer.SaveInt(stream, last_feed_max_wait_time);
        // The presence flag is written even when reward is null, so the reader always knows
        // whether to expect the two reward values.
        Serializer.SaveBoolean(stream, reward != null);
        if (reward != null)
        {
			// The reward type is sent as its int value, and Load casts it back to
			// CommonRewardType.
			Serializer.SaveInt(stream, (int)reward.rewardType);
        Serializer.SaveInt(stream, (int)reward.rewardAmount);
        }
		    
		}
        }

    public override void Load(BinaryReader stream)
    {
		bool bFlag;
			

        if( !bSubMessageFlag )
		{
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("RES_RefreshPetReward.Load() - Invalid message identifier");
	        }
		}

        nErrCode = Serializer.LoadInt(stream);
		if ( nErrCode == 0 )
		{
        pet_id = Serializer.LoadShort(stream);
        last_feed_wait_time = Serializer.LoadInt(stream);
        last_feed_max_wait_time = Serializer.LoadInt(stream);
		// The flag read here decides whether two more ints follow; if it is false, nothing more is
		// read for the reward.
		bFlag = Serializer.LoadBoolean(stream);
		if (bFlag)
		{
            // A true flag creates a new Reward object rather than filling in an earlier one.
            reward = new Reward();
            
			reward.rewardType = (CommonRewardType)Serializer.LoadInt(stream);
			// rewardAmount is a uint sent through an int, and the cast back to uint restores it.
			reward.rewardAmount = (uint)Serializer.LoadInt(stream);
		
		}
		else
		{
			// A false flag clears any reward left over from an earlier load.
			reward = null;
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
