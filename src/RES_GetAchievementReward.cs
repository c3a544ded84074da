/*
 * Serializes the response to an achievement reward request, message ID 10331, as an int error
 * code, a byte count with that many Reward messages, then one nested RES_AchievementListData. The
 * constructor creates data up front so Load can fill it in place through Serializer.LoadMessage.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_GetAchievementReward : IMessage
{
    public const int nMsgID = 10331;

    private bool bSubMessageFlag;

    /// <summary>
    /// Zero is the only value for which Load goes on to read the reward list and data.
    /// </summary>
    public int nErrorCode;
    public byte lstCount;
    public List<Reward> packsDatalst;
    public RES_AchievementListData data;
    
	public RES_GetAchievementReward()
	{
        packsDatalst = new List<Reward>();
        data = new RES_AchievementListData();
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
        int nBytesUsed = 0;
		if(!bSubMessageFlag)
		{
			nBytesUsed += Serializer.GetIntLength(nMsgID);
		}

        // GetLength and Save always include the list and data, whatever nErrorCode holds.
        nBytesUsed += Serializer.GetIntLength(nErrorCode);
        nBytesUsed += Serializer.GetByteLength(lstCount); 
        foreach(IMessage element in packsDatalst)
        {
            nBytesUsed += Serializer.GetMessageLength(element);
        }

        nBytesUsed += Serializer.GetMessageLength(data);

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveInt(stream, nErrorCode);
        Serializer.SaveByte(stream, lstCount); 
        foreach(IMessage element in packsDatalst)
        {
            Serializer.SaveMessage(stream, element);
        }

        Serializer.SaveMessage(stream, data);
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				throw new RENVIVIAException("RES_GetAchievementReward.Load() - Invalid message identifier");
			}
		}

        nErrorCode = Serializer.LoadInt(stream);
        // On a nonzero code Load stops here, so packsDatalst and data keep their earlier contents
        // and nothing after the code is read from the stream.
        if (nErrorCode != 0) return;
        lstCount = Serializer.LoadByte(stream);
        for(int i = 0; i < lstCount; i++)
        {
            Reward element = new Reward();
            Serializer.LoadMessage(stream, element);
            // Rewards are added to the existing list without clearing it.
            packsDatalst.Add(element);
        }

        Serializer.LoadMessage(stream, data);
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
