/*
 * Serializes the bonus-level main-screen response: three short fields followed by two lists of
 * FRIEND_LEVEL_SCORE_RANKINGINFO rankings. Unlike the other list counts in these messages, each
 * count here is a two-byte Int16, and GetLength, Save and Load all agree on that width. Save
 * writes a log line after each friend entry, and Load logs each friend entry's nScore and
 * strFriendMid as it reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V120_PlayBonusLevelMain : IMessage {
	public RES_V120_PlayBonusLevelMain() {
		this.lstFriendLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.lstServerLevelScoreRanking = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
		this.bSubMessageFlag = false;
	}
	public const int nMsgID = 193333834;
	public override int GetID() {
		return nMsgID;
	}
	public override int GetLength() {
		int nLength = 0;
		if (false == bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetShortLength(this.nPlayBonusLevel);
		nLength += Serializer.GetShortLength(this.nHeart);
		nLength += Serializer.GetShortLength(this.nRemainSec);
		// Two bytes for the Int16 count of the friend list; with both lists empty, the two counts
		// add 4 bytes in total.
		nLength += 2;
		foreach (IMessage msg in this.lstFriendLevelScoreRanking) {
			nLength += Serializer.GetMessageLength(msg);
		}
		nLength += 2;
		foreach (IMessage msg in this.lstServerLevelScoreRanking) {
			nLength += Serializer.GetMessageLength(msg);
		}
		return nLength;
	}
	public override void Save(BinaryWriter stream) {
		if (false == bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveShort(stream, this.nPlayBonusLevel);
		Serializer.SaveShort(stream, this.nHeart);
		Serializer.SaveShort(stream, this.nRemainSec);
		// The count is cast to Int16 before the byte swap, so it is written as two bytes and only
		// counts up to 32767 keep their value.
		stream.Write(IPAddress.HostToNetworkOrder((Int16)this.lstFriendLevelScoreRanking.Count));/*ecec*/
		foreach (IMessage msg in this.lstFriendLevelScoreRanking) {
			Serializer.SaveMessage(stream, msg);
			Logger.Log("RENVIVIA.Translator " + stream);
		}
		stream.Write(IPAddress.HostToNetworkOrder((Int16)this.lstServerLevelScoreRanking.Count));/*ecec*/
		foreach (IMessage msg in this.lstServerLevelScoreRanking) {
			Serializer.SaveMessage(stream, msg);
		}
	}
	public override void Load(BinaryReader stream) {
		if (false == bSubMessageFlag) {
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != RES_V120_PlayBonusLevelMain.nMsgID) {
				throw new RENVIVIAException("RES_V120_PlayBonusLevelMain.Load() - Invalid message identifier");
			}
		}
		this.nPlayBonusLevel = Serializer.LoadShort(stream);
		this.nHeart = Serializer.LoadShort(stream);
		this.nRemainSec = Serializer.LoadShort(stream);
		this.lstFriendLevelScoreRanking.Clear();
		// ReadInt16 is swapped as a short and then widened to int, so a negative count runs no
		// iterations.
		int lstFriendLevelScoreRankingCount = IPAddress.NetworkToHostOrder(stream.ReadInt16());/*dcdc*/
		for (int i = 0; i < lstFriendLevelScoreRankingCount; i++) {
			FRIEND_LEVEL_SCORE_RANKINGINFO msg = new FRIEND_LEVEL_SCORE_RANKINGINFO();
			Serializer.LoadMessage(stream, msg);
			this.lstFriendLevelScoreRanking.Add(msg);
			Logger.Log("RENVIVIA.FRIEND_LEVEL_SCORE_RANKINGINFO " + msg.nScore + " : " + msg.strFriendMid);
		}
		// Cleared before filling so entries from an earlier Load on the same instance are dropped.
		this.lstServerLevelScoreRanking.Clear();
		int lstServerLevelScoreRankingCount = IPAddress.NetworkToHostOrder(stream.ReadInt16());/*dcdc*/
		for (int i = 0; i < lstServerLevelScoreRankingCount; i++) {
			// Server rankings use FRIEND_LEVEL_SCORE_RANKINGINFO as their element type too,
			// reading one nested message per entry.
			FRIEND_LEVEL_SCORE_RANKINGINFO msg = new FRIEND_LEVEL_SCORE_RANKINGINFO();
			Serializer.LoadMessage(stream, msg);
			this.lstServerLevelScoreRanking.Add(msg);
		}
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	private bool bSubMessageFlag;
	public short nPlayBonusLevel;
	public short nHeart;
	public short nRemainSec;
	public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstFriendLevelScoreRanking;
	public List<FRIEND_LEVEL_SCORE_RANKINGINFO> lstServerLevelScoreRanking;
}
