/*
 * Carries a user number and one pet id as message 10838, encoding them after an optional
 * message-id header and decoding them in the same order.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class REQ_ReceivePetReward : RENVIVIA.IMessage
{
	public const int nMsgID = 10838;

	bool bSubMessageFlag;

	public long nUserNo;
	public short pet_id;

	public REQ_ReceivePetReward()
	{

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10838;
	}
	
	public override int GetLength()
	{
		int nLenth_ = 0;
		
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10838);
		}
		
		nLenth_ += Serializer.GetLongLength(nUserNo);
		nLenth_ += Serializer.GetShortLength(pet_id);
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder puts the id in big-endian order and Load undoes it with
			// NetworkToHostOrder, so both ends agree whatever the host byte order is.
			stream.Write(IPAddress.HostToNetworkOrder(10838));
		}
		
		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveShort(stream, pet_id);

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;

		if (!bSubMessageFlag)
		{
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong id throws before any field is read, and with the sub-message flag set no id
			// is checked at all.
			if (nMsgId != 10838)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_ReceivePetReward.Load() - Invalid message identifier");
			}
		}
		
		nUserNo = Serializer.LoadLong(stream);
		pet_id = Serializer.LoadShort(stream);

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
