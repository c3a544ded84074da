/*
 * Serializes a single friend-coin value under ID 11013. The sub-message flag decides, the same way
 * in GetLength, Save and Load, whether a big-endian ID header precedes the value.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;

public sealed class RES_RefreshFriendCoin : IMessage
{
	public const Int32 nMsgID = 11013;
	private bool bSubMessageFlag;
	public Int32 friendCoin;

	public RES_RefreshFriendCoin()
	{
		this.bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return RES_RefreshFriendCoin.nMsgID;
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!this.bSubMessageFlag)
		{
			nLength += Translator.Serializer.GetIntLength(RES_RefreshFriendCoin.nMsgID);
		}
		// The length is the optional header plus the one Int32 field.
		nLength += Translator.Serializer.GetIntLength(this.friendCoin);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_RefreshFriendCoin.nMsgID));
		}
		Translator.Serializer.SaveInt(stream, this.friendCoin);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// Reads the header big-endian and rejects any other ID with RENVIVIAException before
			// friendCoin is touched. On failure the field keeps its old value.
			Int32 nSaveMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nSaveMsgID != RES_RefreshFriendCoin.nMsgID)
			{
				throw new RENVIVIAException("RES_RefreshFriendCoin.Load() - Invalid message identifier");
			}
		}
		this.friendCoin = Translator.Serializer.LoadInt(stream);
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
