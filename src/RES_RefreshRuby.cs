/*
 * Serializes a single ruby amount under ID 11015. The sub-message flag decides, identically in
 * GetLength, Save and Load, whether the big-endian ID header is present.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;

public sealed class RES_RefreshRuby : IMessage
{
	public const Int32 nMsgID = 11015;
	private bool bSubMessageFlag;
	public Int32 ruby;

	public RES_RefreshRuby()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return RES_RefreshRuby.nMsgID;
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!this.bSubMessageFlag)
		{
			// The header is counted only when Save will write it, so GetLength matches the bytes
			// produced.
			nLength += Translator.Serializer.GetIntLength(RES_RefreshRuby.nMsgID);
		}
		nLength += Translator.Serializer.GetIntLength(this.ruby);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_RefreshRuby.nMsgID));
		}
		Translator.Serializer.SaveInt(stream, this.ruby);
	}

	/// <summary>
	/// Throws RENVIVIAException when the leading ID is not 11015.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 nSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nSaveMsgID != RES_RefreshRuby.nMsgID)
			{
				throw new RENVIVIAException("RES_RefreshRuby.Load() - Invalid message identifier");
			}
		}
		// Read only after the ID check passes, so ruby stays unchanged when Load throws.
		this.ruby = Translator.Serializer.LoadInt(stream);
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
