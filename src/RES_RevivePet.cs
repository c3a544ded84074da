/*
 * Encodes and decodes message 10843, the revive reply. It holds an error code, then pet id, level
 * and hp only when the code is zero, optionally preceded by a big-endian message-id header.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_RevivePet : RENVIVIA.IMessage
{
	public const int nMsgID = 10843;

	bool bSubMessageFlag;

	public int nErrCode;
	public short pet_id;
	public short pet_level;
	public short pet_hp;

	public RES_RevivePet()
	{

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10843;
	}
	
	public override int GetLength()
	{
		int nLenth_ = 0;
		
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10843);
		}
		
		// The error code is counted in every case, while the three shorts are counted only when it
		// is zero, matching Save.
		nLenth_ += Serializer.GetIntLength(nErrCode);
		if (nErrCode == 0)
		{
			nLenth_ += Serializer.GetShortLength(pet_id);
			nLenth_ += Serializer.GetShortLength(pet_level);
			nLenth_ += Serializer.GetShortLength(pet_hp);
		}
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10843));
		}
		
		Serializer.SaveInt(stream, nErrCode);

		if (nErrCode == 0)
		{
			Serializer.SaveShort(stream, pet_id);
			Serializer.SaveShort(stream, pet_level);
			Serializer.SaveShort(stream, pet_hp);

		}

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;

		if (!bSubMessageFlag)
		{
			// ReadInt32 has already consumed four bytes before the check, so the stream has
			// advanced even when the id turns out to be wrong.
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgId != 10843)
			{
				throw new RENVIVIA.RENVIVIAException("RES_RevivePet.Load() - Invalid message identifier");
			}
		}
		
		nErrCode = Serializer.LoadInt(stream);

		// Any nonzero code ends the read here, leaving pet id, level and hp at their previous
		// values.
		if (nErrCode == 0)
		{
			pet_id = Serializer.LoadShort(stream);
			pet_level = Serializer.LoadShort(stream);
			pet_hp = Serializer.LoadShort(stream);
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
