/*
 * Serializes a request for an achievement reward, message ID 10330, with a user number followed by
 * an int id. Each of GetLength, Save and Load handles the optional ID header first and then the
 * two fields, long before int. A change to one method's order or fields must be made in the other
 * two, or lengths and reads drift apart.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_GetAchievementReward : IMessage
{
    public const int nMsgID = 10330;

    private bool bSubMessageFlag;

    public long nUserNo;
    public int id;
    
	public REQ_GetAchievementReward()
	{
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

        nBytesUsed += Serializer.GetLongLength(nUserNo);
        nBytesUsed += Serializer.GetIntLength(id);

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveLong(stream, nUserNo);
        Serializer.SaveInt(stream, id);
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// A wrong ID throws before any field is read.
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				throw new RENVIVIAException("REQ_GetAchievementReward.Load() - Invalid message identifier");
			}
		}

        nUserNo = Serializer.LoadLong(stream);
        id = Serializer.LoadInt(stream);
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
