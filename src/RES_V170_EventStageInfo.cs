/*
 * Response describing one event stage: its sequence number, two flags, a map of
 * RENVIVIARangedValue entries keyed by uint, and begin and end times as 64-bit values. The map
 * goes on the wire as a 4-byte count followed by key/value pairs, and each value is written and
 * read as a nested message through Serializer's message helpers. All three methods keep the same
 * field order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

// シリアライズ対象クラスの生成。クセで自動生成できるようにテンプレートにしています
public sealed class RES_V170_EventStageInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 82251354;
	
	private bool bSubMessageFlag;
	// START CLASS MEMBER DEFINE
	
	public uint eventStageSeq;
	
	public bool			isJoined;
	public bool			hasDivision;
	/// <summary>
	/// The map is created in the constructor, and GetLength, Save and Load all use it without
	/// checking for null, so it must not be replaced with null.
	/// </summary>
	public Dictionary<uint, RENVIVIARangedValue>	rankingDivisionMap;
	public ulong beginDateTime;
	public ulong endDateTime;
	
	// END CLASS MEMBER DEFINE
	public RES_V170_EventStageInfo ()
	{
		// コンストラクタの始め
		//　注意　rankingDivisionMapは値が無くてもnewしてください
		rankingDivisionMap = new Dictionary<uint, RENVIVIARangedValue>();
		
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
		
		iMsgLen += Serializer.GetUIntLength(eventStageSeq);
		
		iMsgLen += Serializer.GetBooleanLength(isJoined);
		
		iMsgLen += Serializer.GetBooleanLength(hasDivision);
		
		// This is the 4-byte count prefix, the size of the Int32 that Save writes for
		// rankingDivisionMap.Count; each entry then adds its key length plus its nested message
		// length.
		iMsgLen += 4;
		foreach (var item in rankingDivisionMap)
		{
			iMsgLen += Serializer.GetUIntLength(item.Key);
			iMsgLen += Serializer.GetMessageLength(item.Value);
		}
		iMsgLen += Serializer.GetULongLength(beginDateTime);
		
		iMsgLen += Serializer.GetULongLength(endDateTime);
		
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

		Serializer.SaveUInt(stream, eventStageSeq);

		Serializer.SaveBoolean(stream, isJoined);

		Serializer.SaveBoolean(stream, hasDivision);

		stream.Write( IPAddress.HostToNetworkOrder(rankingDivisionMap.Count) );
		// Entries are written in Dictionary enumeration order, which is not guaranteed, but Load
		// rebuilds the map by key, so the order on the wire does not matter.
		foreach (var item in rankingDivisionMap)
		{
			Serializer.SaveUInt(stream, item.Key);
			Serializer.SaveMessage(stream, item.Value);
		}

		Serializer.SaveULong(stream, beginDateTime);

		Serializer.SaveULong(stream, endDateTime);
		
		// END MESSAGE SERIALIZATION
	}
	
	public override void Load( BinaryReader stream )
	{
		if ( !bSubMessageFlag )
		{
			int _iMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if (_iMessageID != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V170_EventStageInfo.Load() - Invalid message identifier");
			}
		}

		// START MESSAGE DESERIALIZATION
		
		// uint型
		eventStageSeq = Serializer.LoadUInt(stream);
		
		// bool型
		isJoined = Serializer.LoadBoolean(stream);
		
		// bool型
		hasDivision = Serializer.LoadBoolean(stream);
		
		rankingDivisionMap.Clear();
		int rankingDivisionMap_count = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int i = 0; i < rankingDivisionMap_count; i++ )
		{
			uint _key;
			RENVIVIARangedValue _val;
			
			_key = Serializer.LoadUInt(stream);
			// A fresh value object is made for each entry, so LoadMessage never fills an instance
			// that another key already holds.
			_val = new RENVIVIARangedValue();
			Serializer.LoadMessage(stream, _val);
			// Add throws ArgumentException if the stream holds the same key twice, and the end
			// times after the map are then left unread.
			rankingDivisionMap.Add(_key, _val);
		}
		// uint型(64bit)
		beginDateTime = Serializer.LoadULong(stream);
		
		// uint型(64bit)
		endDateTime = Serializer.LoadULong(stream);
		
		// END MESSAGE DESERIALIZATION
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
