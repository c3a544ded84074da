/*
 * Builds a request that names a user number, a pet ID and a skill ID as a binary message.
 * GetLength, Save and Load visit the fields in one fixed order: user number, then pet, then skill.
 * Each of them leaves out the leading message ID when the sub-message flag is true, so the three
 * methods must be changed together.
 */
using System.IO;
using System.Net;

public sealed class REQ_ResetPetSkill : RENVIVIA.IMessage
{
	public const int nMsgID = 10826;
	
	private bool bSubMessageFlag;
	public long nUserNo;
	public short pet_id;
	public short skill_id;
	
	public REQ_ResetPetSkill()
	{
	
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!this.bSubMessageFlag)
		{
			nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		nLength += RENVIVIA.Translator.Serializer.GetLongLength(this.nUserNo);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_id);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.skill_id);
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		RENVIVIA.Translator.Serializer.SaveLong(stream, this.nUserNo);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_id);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.skill_id);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// Load reads the header back big-endian and throws if it is not 10826, before any
			// field is touched.
			int readMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (readMsgID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_ResetPetSkill.Load() - Invalid message identifier");
		}
		// These reads mirror the write order in Save; changing the order on one side only would
		// shift every later value.
		this.nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		this.pet_id = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.skill_id = RENVIVIA.Translator.Serializer.LoadShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
