/*
 * Pet skill response message: a presence flag followed, only when it is true, by a name, a skill
 * type and two UTF-8 strings. The message ID leads the bytes in network byte order unless the
 * sub-message flag is set; Load throws when the ID read does not match. GetLength, Save and Load
 * must keep the same field order. When hasSkill loads as false, Load leaves the other fields at
 * whatever values they already held.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_PetSkill : RENVIVIA.IMessage
{
	public const int nMsgID = 10837;
	private bool bSubMessageFlag;


	public bool hasSkill;
	public System.String skin_name;
	public System.Int16 skill_type;
	public System.String skill_args;
	public System.String skill_desc;



	public RES_PetSkill()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override string GetName()
	{
		return "RES_PetSkill";
	}


	/// <summary>
	/// The length counts the body fields only when hasSkill is true, as Save writes them and Load
	/// reads them.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}


		nLength += Serializer.GetBooleanLength(hasSkill);
		if (hasSkill) {
			nLength += Serializer.GetStringLength(skin_name, "utf-8");
			nLength += Serializer.GetShortLength(skill_type);
			nLength += Serializer.GetStringLength(skill_args, "utf-8");
			nLength += Serializer.GetStringLength(skill_desc, "utf-8");
		}
		return nLength;
	}


	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}


		Serializer.SaveBoolean(stream, hasSkill);
		if (hasSkill) {
			Serializer.SaveString(stream, skin_name, "utf-8");
			Serializer.SaveShort(stream, skill_type);
			Serializer.SaveString(stream, skill_args, "utf-8");
			Serializer.SaveString(stream, skill_desc, "utf-8");
		}
	}


	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			// Converts the big-endian ID back to host order before comparing it with nMsgID.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIAException("RES_PetSkill.Load() - Invalid message identifier");
			}

		}


		// The flag decides whether the remaining fields follow in the stream.
		hasSkill = Serializer.LoadBoolean(stream);
		if (hasSkill) {
			skin_name = Serializer.LoadString(stream, "utf-8");
			skill_type = Serializer.LoadShort(stream);
			skill_args = Serializer.LoadString(stream, "utf-8");
			skill_desc = Serializer.LoadString(stream, "utf-8");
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
