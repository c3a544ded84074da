/*
 * Builds a reply that carries a user's pets, one pet-info record, pet skills, pet skins and a run
 * of pet settings as a binary message. Each list goes on the wire as a count followed by its
 * elements, and each element measures, writes and reads itself. The scalar settings follow the
 * lists in a fixed order. GetLength, Save and Load must walk that same order, and all three skip
 * the message ID header when the sub-message flag is set.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;

public sealed class RES_PetInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 10823;
	
	private bool bSubMessageFlag;
	/// <summary>
	/// This count is written ahead of the pet list; because it is a byte, at most 255 pets fit on
	/// the wire.
	/// </summary>
	public byte userPetClientCount;
	public System.Collections.Generic.List<UserPetClientBean> userPetClientList;
	public UserPetInfoClientBean userPetInfoClientBean;
	public short petSkillCount;
	public System.Collections.Generic.List<PetSkillBean> petSkillList;
	public short petSkinCount;
	public System.Collections.Generic.List<PetSkinBean> petSkinList;
	public short pet_buy_cost;
	public byte pet_day_task_num;
	public short pet_skill_reset_cost;
	public short pet_feed_add_hp;
	public short pet_second_skill_open_level;
	public short pet_third_skill_open_level;
	public short pet_max_level;
	public short pet_max_hp;
	public short pet_day_dis_hp;
	
	public RES_PetInfo()
	{
	
		// The lists and the info record are created here, so GetLength, Save and Load can use them
		// on a fresh instance without null checks.
		this.userPetClientList = new System.Collections.Generic.List<UserPetClientBean>();
		this.userPetInfoClientBean = new UserPetInfoClientBean();
		this.petSkillList = new System.Collections.Generic.List<PetSkillBean>();
		this.petSkinList = new System.Collections.Generic.List<PetSkinBean>();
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
		
		// Element lengths are summed over the lists themselves, while Save and Load loop over the
		// pet list by the stored count. The count field and the list size must agree for the
		// computed length to match the bytes written.
		nLength += RENVIVIA.Translator.Serializer.GetByteLength(this.userPetClientCount);
		
		for(int i = 0; i < this.userPetClientList.Count; ++i)
		{
			// Each element reports its own size, so its nested fields are counted without this
			// class knowing their layout.
			UserPetClientBean cUserPetClientBeanValue = (UserPetClientBean)this.userPetClientList[i];
			nLength += cUserPetClientBeanValue.GetLength();
		}
		
		// The info record is always present, so its length is added with no count in front of it.
		nLength += this.userPetInfoClientBean.GetLength();
		
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.petSkillCount);
		
		for(int i = 0; i < this.petSkillList.Count; ++i)
		{
			PetSkillBean cPetSkillBeanValue = (PetSkillBean)this.petSkillList[i];
			nLength += cPetSkillBeanValue.GetLength();
		}
		
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.petSkinCount);
		
		for(int i = 0; i < this.petSkinList.Count; ++i)
		{
			PetSkinBean cPetSkinBeanValue = (PetSkinBean)this.petSkinList[i];
			nLength += cPetSkinBeanValue.GetLength();
		}
		
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_buy_cost);
		nLength += RENVIVIA.Translator.Serializer.GetByteLength(this.pet_day_task_num);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_skill_reset_cost);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_feed_add_hp);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_second_skill_open_level);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_third_skill_open_level);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_max_level);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_max_hp);
		nLength += RENVIVIA.Translator.Serializer.GetShortLength(this.pet_day_dis_hp);
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		// The pet count is written first, then the list elements at indexes 0 up to count minus
		// one.
		RENVIVIA.Translator.Serializer.SaveByte(stream, this.userPetClientCount);
		for(int i = 0; i < this.userPetClientCount; ++i)
		{
			UserPetClientBean cUserPetClientBeanValue = (UserPetClientBean)this.userPetClientList[i];
			cUserPetClientBeanValue.Save(stream);
		}
		this.userPetInfoClientBean.Save(stream);
		// Skills and skins are written by list size after their stored counts, so each count
		// should equal its list's Count.
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.petSkillCount);
		
		for(int i = 0; i < this.petSkillList.Count; ++i)
		{
			PetSkillBean cPetSkillBeanValue = this.petSkillList[i];
			cPetSkillBeanValue.Save(stream);
		}
		
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.petSkinCount);
		
		for(int i = 0; i < this.petSkinList.Count; ++i)
		{
			PetSkinBean cPetSkinBeanValue = this.petSkinList[i];
			cPetSkinBeanValue.Save(stream);
		}
		
		// The scalar settings are written last, in the order Load reads them back.
		// pet_day_task_num is the one byte among them; the rest are shorts.
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_buy_cost);
		RENVIVIA.Translator.Serializer.SaveByte(stream, this.pet_day_task_num);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_skill_reset_cost);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_feed_add_hp);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_second_skill_open_level);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_third_skill_open_level);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_max_level);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_max_hp);
		RENVIVIA.Translator.Serializer.SaveShort(stream, this.pet_day_dis_hp);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int readMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (readMsgID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_PetInfo.Load() - Invalid message identifier");
		}
		// The pet count decides how many elements are read. The list is cleared first, so a reused
		// instance does not keep pets from an earlier Load.
		this.userPetClientCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		this.userPetClientList.Clear();
		for(int i = 0; i < this.userPetClientCount; ++i)
		{
			// Each element is a new object filled by its own Load, which reads its fields from the
			// stream before the next element starts.
			UserPetClientBean cUserPetClientBeanValue = new UserPetClientBean();
			cUserPetClientBeanValue.Load(stream);
			this.userPetClientList.Add(cUserPetClientBeanValue);
		}
		// The info record made in the constructor is reused and filled in place.
		this.userPetInfoClientBean.Load(stream);
		this.petSkillCount = RENVIVIA.Translator.Serializer.LoadShort(stream);
		
		// A count of zero or below reads no skill entries; otherwise each entry is appended to
		// petSkillList as it is read.
		for(int i = 0; i < this.petSkillCount; ++i)
		{
			PetSkillBean cPetSkillBeanValue = new PetSkillBean();
			cPetSkillBeanValue.Load(stream);
			this.petSkillList.Add(cPetSkillBeanValue);
		}
		
		this.petSkinCount = RENVIVIA.Translator.Serializer.LoadShort(stream);
		
		for(int i = 0; i < this.petSkinCount; ++i)
		{
			PetSkinBean cPetSkinBeanValue = new PetSkinBean();
			cPetSkinBeanValue.Load(stream);
			this.petSkinList.Add(cPetSkinBeanValue);
		}
		
		this.pet_buy_cost = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.pet_day_task_num = RENVIVIA.Translator.Serializer.LoadByte(stream);
		this.pet_skill_reset_cost = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.pet_feed_add_hp = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.pet_second_skill_open_level = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.pet_third_skill_open_level = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.pet_max_level = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.pet_max_hp = RENVIVIA.Translator.Serializer.LoadShort(stream);
		this.pet_day_dis_hp = RENVIVIA.Translator.Serializer.LoadShort(stream);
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
