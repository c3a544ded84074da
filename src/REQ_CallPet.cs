/*
 * Serializes a request carrying a user number and two pet ids to and from a binary stream as
 * message 10840. Save writes an optional big-endian int header and then the three fields in a
 * fixed order. Load reads them back in that same order, and GetLength adds up the same parts so a
 * caller can size the buffer first.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class REQ_CallPet : RENVIVIA.IMessage
{
	public const int nMsgID = 10840;

	bool bSubMessageFlag;

	public long nUserNo;
	public short pet_id;
	public short select_pet_id;

	public REQ_CallPet()
	{

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10840;
	}
	
	public override int GetLength()
	{
		int nLenth_ = 0;
		
		// The header is counted only when this message is not embedded as a sub-message, and Save
		// and Load skip it under the same flag.
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10840);
		}
		
		nLenth_ += Serializer.GetLongLength(nUserNo);
		nLenth_ += Serializer.GetShortLength(pet_id);
		nLenth_ += Serializer.GetShortLength(select_pet_id);
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10840));
		}
		
		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveShort(stream, pet_id);
		Serializer.SaveShort(stream, select_pet_id);

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;

		if (!bSubMessageFlag)
		{
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgId != 10840)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_CallPet.Load() - Invalid message identifier");
			}
		}
		
		nUserNo = Serializer.LoadLong(stream);
		pet_id = Serializer.LoadShort(stream);
		select_pet_id = Serializer.LoadShort(stream);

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
