/*
 * Response reporting which kinds of event are switched on and which reward types are on sale or
 * carry a bonus. The wire form is the identifier (unless this is a sub-message), then eight
 * booleans in a fixed order, then two lists. Each list is a 4-byte element count followed by one
 * int per reward type. GetLength, Save and Load walk the fields in the same order, so a field
 * added to one of them must be added at the same spot in the other two, or every later field is
 * read from the wrong bytes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

// シリアライズ対象クラスの生成。クセで自動生成できるようにテンプレートにしています
public sealed class RES_V160_EventStatus : RENVIVIA.IMessage
{
	public const int nMsgID = 168907930;
	
	private bool bSubMessageFlag;
	// START CLASS MEMBER DEFINE
	
	public bool			isEnableCashBackEvent;
	public bool			isEnableItemDiscountEvent;
	public bool			isEnableItemBonusEvent;
	public bool			isEnableOvenChanceEvent;
	public bool			isEnableOvenDiscountEvent;
	public bool			isEnableHeartDiscountEvent;
	public bool			isEnableHeartTimeGoodsEvent;
	public bool			isEnableLinePOPCollaboEvent;
	/// <summary>
	/// Each element is cast to int for the wire and cast back from int on load.
	/// </summary>
	public List<CommonRewardType>	onSaleEventItemIds;
	/// <summary>
	/// Both lists are created in the constructor and never set to null by this class. GetLength and
	/// Save enumerate them and Load calls Clear on them, so a null list would throw
	/// NullReferenceException.
	/// </summary>
	public List<CommonRewardType>	onBonusEventItemIds;
	
	// END CLASS MEMBER DEFINE
	public RES_V160_EventStatus ()
	{
		// コンストラクタの始め
		//　注意　onSaleEventItemIdsは値が無くてもnewしてください
		onSaleEventItemIds = new List<CommonRewardType>();
		//　注意　onBonusEventItemIdsは値が無くてもnewしてください
		onBonusEventItemIds = new List<CommonRewardType>();
		
		// The default is a standalone message that carries its own identifier in front of the
		// body.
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
		
		iMsgLen += Serializer.GetBooleanLength(isEnableCashBackEvent);
		
		iMsgLen += Serializer.GetBooleanLength(isEnableItemDiscountEvent);
		
		iMsgLen += Serializer.GetBooleanLength(isEnableItemBonusEvent);
		
		iMsgLen += Serializer.GetBooleanLength(isEnableOvenChanceEvent);
		
		iMsgLen += Serializer.GetBooleanLength(isEnableOvenDiscountEvent);
		
		iMsgLen += Serializer.GetBooleanLength(isEnableHeartDiscountEvent);
		
		iMsgLen += Serializer.GetBooleanLength(isEnableHeartTimeGoodsEvent);
		
		iMsgLen += Serializer.GetBooleanLength(isEnableLinePOPCollaboEvent);
		
		// These four bytes are the element count, matching the raw Int32 that Save writes with
		// BinaryWriter before the items; for example, two sale ids and no bonus ids add 4 + two
		// int lengths + 4.
		iMsgLen += 4;
		
		foreach (var dataOnSaleEventItemIds in onSaleEventItemIds)
		{
			iMsgLen += Serializer.GetIntLength((int)dataOnSaleEventItemIds);
		}
		
		iMsgLen += 4;
		
		foreach (var dataOnBonusEventItemIds in onBonusEventItemIds)
		{
			iMsgLen += Serializer.GetIntLength((int)dataOnBonusEventItemIds);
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

		Serializer.SaveBoolean(stream, isEnableCashBackEvent);

		Serializer.SaveBoolean(stream, isEnableItemDiscountEvent);

		Serializer.SaveBoolean(stream, isEnableItemBonusEvent);

		Serializer.SaveBoolean(stream, isEnableOvenChanceEvent);

		Serializer.SaveBoolean(stream, isEnableOvenDiscountEvent);

		Serializer.SaveBoolean(stream, isEnableHeartDiscountEvent);

		Serializer.SaveBoolean(stream, isEnableHeartTimeGoodsEvent);

		Serializer.SaveBoolean(stream, isEnableLinePOPCollaboEvent);

		// onSaleEventItemIds配列の要素数の書き込み
		stream.Write( IPAddress.HostToNetworkOrder(onSaleEventItemIds.Count) );
		// Elements follow their count in list order, and Load appends them in that same order, so
		// the list round-trips unchanged.
		foreach (var dataOnSaleEventItemIds in onSaleEventItemIds)
		{
			Serializer.SaveInt(stream, (int)dataOnSaleEventItemIds);
		}

		// onBonusEventItemIds配列の要素数の書き込み
		stream.Write( IPAddress.HostToNetworkOrder(onBonusEventItemIds.Count) );
		foreach (var dataOnBonusEventItemIds in onBonusEventItemIds)
		{
			Serializer.SaveInt(stream, (int)dataOnBonusEventItemIds);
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
				throw new RENVIVIA.RENVIVIAException("RES_V160_EventStatus.Load() - Invalid message identifier");
			}
		}

		// START MESSAGE DESERIALIZATION
		
		// bool型
		isEnableCashBackEvent = Serializer.LoadBoolean(stream);
		
		// bool型
		isEnableItemDiscountEvent = Serializer.LoadBoolean(stream);
		
		// bool型
		isEnableItemBonusEvent = Serializer.LoadBoolean(stream);
		
		// bool型
		isEnableOvenChanceEvent = Serializer.LoadBoolean(stream);
		
		// bool型
		isEnableOvenDiscountEvent = Serializer.LoadBoolean(stream);
		
		// bool型
		isEnableHeartDiscountEvent = Serializer.LoadBoolean(stream);
		
		// bool型
		isEnableHeartTimeGoodsEvent = Serializer.LoadBoolean(stream);
		
		// bool型
		isEnableLinePOPCollaboEvent = Serializer.LoadBoolean(stream);
		
		// Clearing first makes Load replace, rather than append to, what a reused instance already
		// held.
		onSaleEventItemIds.Clear();
		// The count is read as a big-endian Int32; a value of zero or a negative value runs the
		// loop no times and leaves the list empty.
		int onSaleEventItemIds_count = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int index_onSaleEventItemIds = 0; index_onSaleEventItemIds < onSaleEventItemIds_count; index_onSaleEventItemIds++ )
		{
			CommonRewardType dataonSaleEventItemIds;
		
			// The int from the stream is cast straight to the enum, so numbers with no named
			// member are kept as they are.
			dataonSaleEventItemIds = (CommonRewardType)Serializer.LoadInt(stream);
			
			onSaleEventItemIds.Add(dataonSaleEventItemIds);
		}
		
		// The same clear-then-fill pattern applies to the bonus list, which Save writes after the
		// sale list.
		onBonusEventItemIds.Clear();
		int onBonusEventItemIds_count = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int index_onBonusEventItemIds = 0; index_onBonusEventItemIds < onBonusEventItemIds_count; index_onBonusEventItemIds++ )
		{
			CommonRewardType dataonBonusEventItemIds;
		
			dataonBonusEventItemIds = (CommonRewardType)Serializer.LoadInt(stream);
			
			onBonusEventItemIds.Add(dataonBonusEventItemIds);
		}
		
		// END MESSAGE DESERIALIZATION
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
