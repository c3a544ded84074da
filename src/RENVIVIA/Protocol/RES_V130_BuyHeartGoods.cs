/*
 * Serializes a response of five int fields (result code, purchased goods id, heart expire time,
 * heart count and current ruby), placed after a 4-byte network-order message identifier.
 * GetLength, Save and Load handle the identifier only when the sub-message flag is clear, then
 * visit the fields in one fixed order. Nothing in this class marks where one field ends, so the
 * reader depends on that order matching the writer's exactly. Load throws RENVIVIAException if the
 * header is not nMsgID, before any field is changed.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

namespace RENVIVIA.Protocol
{
	//----------------------------------------------------------
	// RENVIVIA - Extensions
	//----------------------------------------------------------
	public sealed class RES_V130_BuyHeartGoods : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 250479050;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (data)
		//------------------------------------------------------
		public int resultCode;
		public int purchasedHeartGoodsId;
		/// <summary>
		/// This field is passed through as a plain int; this class does not interpret or check its
		/// value.
		/// </summary>
		public int heartExpireTime;
		public int heartCount;
		public int currentRuby;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public RES_V130_BuyHeartGoods()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return nMsgID;
		}
		public override int GetLength()
		{
			int nLength; // <-- Do not inline this variable for Debugger safety

			nLength = 0;
			// The header is counted only for a top-level message, matching the checks in Save and
			// Load.
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}
			// The five int lengths are added in the same order Save writes them, so adding a field
			// means adding a line here as well.
			nLength += Serializer.GetIntLength(resultCode);
			nLength += Serializer.GetIntLength(purchasedHeartGoodsId);
			nLength += Serializer.GetIntLength(heartExpireTime);
			nLength += Serializer.GetIntLength(heartCount);
			nLength += Serializer.GetIntLength(currentRuby);

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// The identifier is written in network byte order, and Load converts it back with
				// NetworkToHostOrder.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
			// Write order: result code, goods id, expire time, heart count, current ruby. Load
			// reads in this order.
			Serializer.SaveInt(stream, resultCode);
			Serializer.SaveInt(stream, purchasedHeartGoodsId);
			Serializer.SaveInt(stream, heartExpireTime);
			Serializer.SaveInt(stream, heartCount);
			Serializer.SaveInt(stream, currentRuby);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The header is checked before any field is read, so a mismatched stream leaves
				// the old values in place.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("RES_V130_BuyHeartGoods.Load() - Invalid message identifier");
				}
			}
			// Each LoadInt must line up with a SaveInt at the same position; reordering shifts
			// every later value into the wrong field.
			resultCode = Serializer.LoadInt(stream);
			purchasedHeartGoodsId = Serializer.LoadInt(stream);
			heartExpireTime = Serializer.LoadInt(stream);
			heartCount = Serializer.LoadInt(stream);
			currentRuby = Serializer.LoadInt(stream);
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
}
