/*
 * Carries an error code, a play level, a heart count, remaining seconds, and two ranking lists as
 * a message with a fixed identifier. Each list goes out as a two-byte count followed by its
 * entries. Each entry is written through Serializer.SaveMessage as a nested message, and read back
 * into a new FRIEND_LEVEL_SCORE_RANKINGINFO. The friend list always comes before the server list
 * in GetLength, Save and Load, so reordering either one in a single method breaks the other two.
 */
using RENVIVIA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_PlayLevelMain : IMessage
{
	/// <summary>
	/// Both lists hold the same element type. That type is used as an IMessage below, so each entry
	/// carries its own layout and length.
	/// </summary>
	public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking;
	public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking;
	private bool bSubMessageFlag;
	public int nErrCode;
	public ushort nPlayLevel;
	public ushort nHeart;
	public ushort nRemainSec;
	public const int nMsgID = 204345034;

	public RES_PlayLevelMain()
	{
		this.lstFriendLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.lstServerLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return RES_PlayLevelMain.nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if (!this.bSubMessageFlag)
		{
			length += Serializer.GetIntLength(RES_PlayLevelMain.nMsgID);
		}
		length += Serializer.GetIntLength(this.nErrCode);
		length += Serializer.GetUShortLength(this.nPlayLevel);
		length += Serializer.GetUShortLength(this.nHeart);
		length += Serializer.GetUShortLength(this.nRemainSec);
		// This is the two-byte count that Save writes ahead of the friend list; an empty list
		// still costs these two bytes.
		length += 2;
		using (List<FRIEND_LEVEL_SCORE_RANKINGINFO>.Enumerator enumerator = this.lstFriendLevelScoreRanking.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IMessage current = enumerator.Current;
				// Entries are sized by Serializer.GetMessageLength rather than by a fixed width,
				// so entries may differ in size. With three entries, the friend part is the
				// two-byte count plus three such lengths.
				length += Serializer.GetMessageLength(current);
			}
		}
		// This is the second two-byte count, for the server list.
		length += 2;
		using (List<FRIEND_LEVEL_SCORE_RANKINGINFO>.Enumerator enumerator2 = this.lstServerLevelScoreRanking.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				IMessage current2 = enumerator2.Current;
				length += Serializer.GetMessageLength(current2);
			}
		}
		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(RES_PlayLevelMain.nMsgID));
		}
		Serializer.SaveInt(stream, this.nErrCode);
		Serializer.SaveUShort(stream, this.nPlayLevel);
		Serializer.SaveUShort(stream, this.nHeart);
		Serializer.SaveUShort(stream, this.nRemainSec);
		// The count is cast to short, so it takes two bytes. This matches the length += 2 in
		// GetLength and the ReadInt16 in Load; changing the width in one place means changing it
		// in all three.
		stream.Write(IPAddress.HostToNetworkOrder((short)this.lstFriendLevelScoreRanking.Count));
		using (List<FRIEND_LEVEL_SCORE_RANKINGINFO>.Enumerator enumerator = this.lstFriendLevelScoreRanking.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IMessage current = enumerator.Current;
				Serializer.SaveMessage(stream, current);
			}
		}
		stream.Write(IPAddress.HostToNetworkOrder((short)this.lstServerLevelScoreRanking.Count));
		using (List<FRIEND_LEVEL_SCORE_RANKINGINFO>.Enumerator enumerator2 = this.lstServerLevelScoreRanking.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				IMessage current2 = enumerator2.Current;
				Serializer.SaveMessage(stream, current2);
			}
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			if (IPAddress.NetworkToHostOrder(stream.ReadInt32()) != RES_PlayLevelMain.nMsgID)
			{
				throw new RENVIVIAException("RES_PlayLevelMain.Load() - Invalid message identifier");
			}
		}
		// The scalar fields are read in the order Save wrote them: nErrCode, nPlayLevel, nHeart,
		// nRemainSec. Only after that do the list counts start.
		this.nErrCode = Serializer.LoadInt(stream);
		this.nPlayLevel = Serializer.LoadUShort(stream);
		this.nHeart = Serializer.LoadUShort(stream);
		this.nRemainSec = Serializer.LoadUShort(stream);
		this.lstFriendLevelScoreRanking.Clear();
		// Each entry is loaded into a freshly created instance, so the list never shares objects
		// with earlier loads.
		int count = IPAddress.NetworkToHostOrder(stream.ReadInt16());
		for (int i = 0; i < count; i++)
		{
			FRIEND_LEVEL_SCORE_RANKINGINFO rankingInfo = new FRIEND_LEVEL_SCORE_RANKINGINFO();
			Serializer.LoadMessage(stream, rankingInfo);
			this.lstFriendLevelScoreRanking.Add(rankingInfo);
		}
		// The server list is cleared only here, after the friend list is fully read, because its
		// count follows the friend entries in the stream.
		this.lstServerLevelScoreRanking.Clear();
		int count2 = IPAddress.NetworkToHostOrder(stream.ReadInt16());
		for (int j = 0; j < count2; j++)
		{
			FRIEND_LEVEL_SCORE_RANKINGINFO rankingInfo2 = new FRIEND_LEVEL_SCORE_RANKINGINFO();
			Serializer.LoadMessage(stream, rankingInfo2);
			this.lstServerLevelScoreRanking.Add(rankingInfo2);
		}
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
