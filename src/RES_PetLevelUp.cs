/*
 * Encodes and decodes message 10835, the level-up reply. After the error code, its body holds a
 * pet id, a max-exp value and a variable-length list of skill ids. The list goes on the wire as a
 * one-byte count followed by that many shorts, and it is included only when the code is zero.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_PetLevelUp : RENVIVIA.IMessage
{
	public const int nMsgID = 10835;

	bool bSubMessageFlag;

	public int nErrCode;
	public short pet_id;
	public short pet_max_exp;
	public List<short> skill_idList;

	public RES_PetLevelUp()
	{
		// The list is created here so GetLength and Save can read its Count without a null check.
		skill_idList = new List<short>();

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10835;
	}
	
	public override int GetLength()
	{
		int Id_;
		int nLenth_ = 0;
		
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10835);
		}
		
		nLenth_ += Serializer.GetIntLength(nErrCode);
		if (nErrCode == 0)
		{
			nLenth_ += Serializer.GetShortLength(pet_id);
			nLenth_ += Serializer.GetShortLength(pet_max_exp);
			// Example: three skill ids add one byte-sized count plus three shorts.
			nLenth_ += Serializer.GetByteLength((byte)skill_idList.Count);
			for (Id_ = 0; Id_ < skill_idList.Count; Id_++)
			{
				nLenth_ += Serializer.GetShortLength(skill_idList[Id_]);
			}
		}
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		int Id_;
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10835));
		}
		
		Serializer.SaveInt(stream, nErrCode);

		if (nErrCode == 0)
		{
			Serializer.SaveShort(stream, pet_id);
			Serializer.SaveShort(stream, pet_max_exp);
			// The count is cast to byte, so Load reads back only as many entries as that byte
			// states.
			Serializer.SaveByte(stream, (byte)skill_idList.Count);
			for (Id_ = 0; Id_ < skill_idList.Count; Id_++)
			{
				Serializer.SaveShort(stream, skill_idList[Id_]);
			}

		}

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;
		int i;
		short item_skill_idItemTemp;

		if (!bSubMessageFlag)
		{
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgId != 10835)
			{
				throw new RENVIVIA.RENVIVIAException("RES_PetLevelUp.Load() - Invalid message identifier");
			}
		}
		
		nErrCode = Serializer.LoadInt(stream);

		if (nErrCode == 0)
		{
			pet_id = Serializer.LoadShort(stream);
			pet_max_exp = Serializer.LoadShort(stream);
			// Clearing first keeps entries from an earlier Load from piling up, and with a nonzero
			// code the list is left as it was.
			skill_idList.Clear();
			int nLen1 = (int)Serializer.LoadByte(stream);
			for (i = 0; i < nLen1; i++)
			{

				item_skill_idItemTemp = Serializer.LoadShort(stream);
				skill_idList.Add(item_skill_idItemTemp);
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
