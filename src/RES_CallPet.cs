/*
 * Encodes and decodes message 10841, the reply to a pet call request. An int error code always
 * follows the optional header, and the five pet shorts are present only when that code is zero.
 * GetLength, Save and Load each branch on the same test, which keeps the byte layout in step.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_CallPet : RENVIVIA.IMessage
{
	public const int nMsgID = 10841;

	bool bSubMessageFlag;

	public int nErrCode;
	public short from_pet_id;
	public short select_pet_id;
	public short select_pet_hp;
	public short select_pet_max_exp;
	public short select_pet_skin_id;

	public RES_CallPet()
	{

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10841;
	}
	
	public override int GetLength()
	{
		int nLenth_ = 0;
		
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10841);
		}
		
		nLenth_ += Serializer.GetIntLength(nErrCode);
		// Example: with nErrCode 3 the length is the header plus the int only, and with 0 it also
		// adds five shorts.
		if (nErrCode == 0)
		{
			nLenth_ += Serializer.GetShortLength(from_pet_id);
			nLenth_ += Serializer.GetShortLength(select_pet_id);
			nLenth_ += Serializer.GetShortLength(select_pet_hp);
			nLenth_ += Serializer.GetShortLength(select_pet_max_exp);
			nLenth_ += Serializer.GetShortLength(select_pet_skin_id);
		}
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10841));
		}
		
		Serializer.SaveInt(stream, nErrCode);

		if (nErrCode == 0)
		{
			Serializer.SaveShort(stream, from_pet_id);
			Serializer.SaveShort(stream, select_pet_id);
			Serializer.SaveShort(stream, select_pet_hp);
			Serializer.SaveShort(stream, select_pet_max_exp);
			Serializer.SaveShort(stream, select_pet_skin_id);

		}

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;

		if (!bSubMessageFlag)
		{
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgId != 10841)
			{
				throw new RENVIVIA.RENVIVIAException("RES_CallPet.Load() - Invalid message identifier");
			}
		}
		
		// The error code has to be read first because it decides whether the rest of the body
		// exists.
		nErrCode = Serializer.LoadInt(stream);

		// On a nonzero code the pet fields are not touched, so they keep whatever values this
		// instance held before.
		if (nErrCode == 0)
		{
			from_pet_id = Serializer.LoadShort(stream);
			select_pet_id = Serializer.LoadShort(stream);
			select_pet_hp = Serializer.LoadShort(stream);
			select_pet_max_exp = Serializer.LoadShort(stream);
			select_pet_skin_id = Serializer.LoadShort(stream);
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
