/*
 * Serializes a request made of a long user number, two UTF-8 strings and an int goods id to and
 * from a binary stream, placed after a 4-byte message identifier. GetLength, Save and Load each
 * check the private sub-message flag first and handle the identifier only when it is clear, then
 * visit the same four fields in the same order. The three methods must stay in step: a field
 * added, removed or moved in one has to change in the others, or the size or the decoded values
 * will be wrong. Load throws RENVIVIAException when the identifier it reads is not nMsgID.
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
	public sealed class REQ_V130_BuyHeartGoods : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 12428730;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (data)
		//------------------------------------------------------
		public long userNo;
		/// <summary>
		/// The encoding name passed for both event id strings must be the same in GetLength, Save
		/// and Load, or the computed size or the decoded text will not match the written bytes.
		/// </summary>
		public string timebaseHeartEventId;
		public string heartSaleEventId;
		public int nHeartGoodsId;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public REQ_V130_BuyHeartGoods()
		{
			// The object starts as a top-level message, so the identifier header is included until
			// SetSubMessageFlag(true) is called.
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
			// With the flag set the identifier is left out of the count, matching Save and Load,
			// which skip it under the same condition.
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}
			// Field order here is the wire order Save and Load use: user number, the two event
			// ids, then the goods id.
			nLength += Serializer.GetLongLength(userNo);
			nLength += Serializer.GetStringLength(timebaseHeartEventId, "utf-8");
			nLength += Serializer.GetStringLength(heartSaleEventId, "utf-8");
			nLength += Serializer.GetIntLength(nHeartGoodsId);

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// HostToNetworkOrder swaps bytes on a little-endian host, so a value such as
				// 0x01020304 goes out as bytes 01 02 03 04, most significant first.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveLong(stream, userNo);
			Serializer.SaveString(stream, timebaseHeartEventId, "utf-8");
			Serializer.SaveString(stream, heartSaleEventId, "utf-8");
			Serializer.SaveInt(stream, nHeartGoodsId);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The 4-byte header is converted back to host order before the comparison, and the
				// exception comes before any field is assigned, so a rejected stream leaves the
				// old field values in place.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("REQ_V130_BuyHeartGoods.Load() - Invalid message identifier");
				}
			}
			// Reads follow the order Save wrote; swapping any two of these lines would misread
			// every field after them.
			userNo = Serializer.LoadLong(stream);
			timebaseHeartEventId = Serializer.LoadString(stream, "utf-8");
			heartSaleEventId = Serializer.LoadString(stream, "utf-8");
			nHeartGoodsId = Serializer.LoadInt(stream);
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			// Set this before GetLength, Save or Load. The writing and reading sides must agree,
			// or the reader will expect a header that was not written or read one that is not a
			// header.
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	}
}
