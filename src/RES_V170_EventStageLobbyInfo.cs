/*
 * Response giving the player's standing in an event stage lobby: remaining time, ranking, points,
 * division flag and id, then three collections. The collections are a uint-to-uint map, a map from
 * uint to RENVIVIAFixedReward, and a list of EVENT_LEVEL_SCORE_RANKING_PROFILE. Each collection is
 * written as a 4-byte count followed by its items, with nested objects going through Serializer's
 * message helpers. GetLength, Save and Load must keep the same field order for the byte layout to
 * match.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

// シリアライズ対象クラスの生成。クセで自動生成できるようにテンプレートにしています
public sealed class RES_V170_EventStageLobbyInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 266409370;
	
	private bool bSubMessageFlag;
	// START CLASS MEMBER DEFINE
	
	public ulong remainTimeMills;
	
	public uint myRanking;
	
	public uint myPoint;
	
	public bool			hasDivision;
	public uint myDivisionId;
	/// <summary>
	/// This map and the two collections below are created in the constructor and must stay
	/// non-null, because all three methods use them without null checks.
	/// </summary>
	public Dictionary<uint, uint>	levelPlayInfo;
	public Dictionary<uint, RENVIVIAFixedReward>	levelClearRewardMap;
	public List<EVENT_LEVEL_SCORE_RANKING_PROFILE>	lstLevelScoreRanking;
	
	// END CLASS MEMBER DEFINE
	public RES_V170_EventStageLobbyInfo ()
	{
		// コンストラクタの始め
		//　注意　levelPlayInfoは値が無くてもnewしてください
		levelPlayInfo = new Dictionary<uint, uint>();
		//　注意　levelClearRewardMapは値が無くてもnewしてください
		levelClearRewardMap = new Dictionary<uint, RENVIVIAFixedReward>();
		//　注意　lstLevelScoreRankingは値が無くてもnewしてください
		lstLevelScoreRanking = new List<EVENT_LEVEL_SCORE_RANKING_PROFILE>();
		
		bSubMessageFlag = false;

		// コンストラクタの終わり
	}
	
	public override int GetID() { return nMsgID; }
	
	public override int GetLength()
	{
		int iMsgLen = 0;
		
		if ( !bSubMessageFlag )
		{
			iMsgLen += Serializer.GetIntLength(nMsgID);
		}

		// START MESSAGE LENGTH CALCULATION
		
		iMsgLen += Serializer.GetULongLength(remainTimeMills);
		
		iMsgLen += Serializer.GetUIntLength(myRanking);
		
		iMsgLen += Serializer.GetUIntLength(myPoint);
		
		iMsgLen += Serializer.GetBooleanLength(hasDivision);
		
		iMsgLen += Serializer.GetUIntLength(myDivisionId);
		
		// This is the count prefix. Each entry then costs its key length plus its value length;
		// for example, two levelPlayInfo entries add 4 plus four uint lengths.
		iMsgLen += 4;
		foreach (var item in levelPlayInfo)
		{
			iMsgLen += Serializer.GetUIntLength(item.Key);
			iMsgLen += Serializer.GetUIntLength(item.Value);
		}
		
		iMsgLen += 4;
		foreach (var item in levelClearRewardMap)
		{
			iMsgLen += Serializer.GetUIntLength(item.Key);
			iMsgLen += Serializer.GetMessageLength(item.Value);
		}
		
		// This is the list count prefix, after which each profile adds whatever GetMessageLength
		// reports for it as a nested message.
		iMsgLen += 4;
		
		foreach (var datalstLevelScoreRanking in lstLevelScoreRanking)
		{
			iMsgLen += Serializer.GetMessageLength(datalstLevelScoreRanking);
		}
		
		// END MESSAGE LENGTH CALCULATION
		
		return iMsgLen;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if ( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		// START MESSAGE SERIALIZATION

		Serializer.SaveULong(stream, remainTimeMills);

		Serializer.SaveUInt(stream, myRanking);

		Serializer.SaveUInt(stream, myPoint);

		Serializer.SaveBoolean(stream, hasDivision);

		Serializer.SaveUInt(stream, myDivisionId);

		// The count written here matches the pairs that follow only because both come from the
		// same dictionary with no change in between.
		stream.Write( IPAddress.HostToNetworkOrder(levelPlayInfo.Count) );
		foreach (var item in levelPlayInfo)
		{
			Serializer.SaveUInt(stream, item.Key);
			Serializer.SaveUInt(stream, item.Value);
		}

		stream.Write( IPAddress.HostToNetworkOrder(levelClearRewardMap.Count) );
		foreach (var item in levelClearRewardMap)
		{
			Serializer.SaveUInt(stream, item.Key);
			Serializer.SaveMessage(stream, item.Value);
		}

		// lstLevelScoreRanking配列の要素数の書き込み
		stream.Write( IPAddress.HostToNetworkOrder(lstLevelScoreRanking.Count) );
		foreach (var datalstLevelScoreRanking in lstLevelScoreRanking)
		{
			Serializer.SaveMessage(stream, datalstLevelScoreRanking);
		}
		
		// END MESSAGE SERIALIZATION
	}
	
	public override void Load( BinaryReader stream )
	{
		if ( !bSubMessageFlag )
		{
			int _iMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if (_iMessageID != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V170_EventStageLobbyInfo.Load() - Invalid message identifier");
			}
		}

		// START MESSAGE DESERIALIZATION
		
		// uint型(64bit)
		remainTimeMills = Serializer.LoadULong(stream);
		
		// uint型
		myRanking = Serializer.LoadUInt(stream);
		
		// uint型
		myPoint = Serializer.LoadUInt(stream);
		
		// bool型
		hasDivision = Serializer.LoadBoolean(stream);
		
		// uint型
		myDivisionId = Serializer.LoadUInt(stream);
		
		// Each collection is cleared before it is filled, so a reused instance does not keep
		// entries from an earlier Load.
		levelPlayInfo.Clear();
		int levelPlayInfo_count = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int i = 0; i < levelPlayInfo_count; i++ )
		{
			uint _key;
			uint _val;
			
			_key = Serializer.LoadUInt(stream);
			_val = Serializer.LoadUInt(stream);
			// A repeated key in the stream makes Add throw ArgumentException, leaving the fields
			// after this map unread.
			levelPlayInfo.Add(_key, _val);
		}
		
		levelClearRewardMap.Clear();
		int levelClearRewardMap_count = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int i = 0; i < levelClearRewardMap_count; i++ )
		{
			uint _key;
			RENVIVIAFixedReward _val;
			
			_key = Serializer.LoadUInt(stream);
			// A new reward object is made for each entry and filled in place by LoadMessage before
			// it is stored under its key.
			_val = new RENVIVIAFixedReward();
			Serializer.LoadMessage(stream, _val);
			levelClearRewardMap.Add(_key, _val);
		}
		
		lstLevelScoreRanking.Clear();
		// A count of zero or a negative count leaves the list empty and ends the load.
		int lstLevelScoreRanking_count = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int index_lstLevelScoreRanking = 0; index_lstLevelScoreRanking < lstLevelScoreRanking_count; index_lstLevelScoreRanking++ )
		{
			EVENT_LEVEL_SCORE_RANKING_PROFILE datalstLevelScoreRanking;
		
			datalstLevelScoreRanking = new EVENT_LEVEL_SCORE_RANKING_PROFILE();
			Serializer.LoadMessage(stream, datalstLevelScoreRanking);
			
			lstLevelScoreRanking.Add(datalstLevelScoreRanking);
		}
		
		// END MESSAGE DESERIALIZATION
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
