/*
 * Serializes a response made of an int error code and two unsigned counts, placed after a 4-byte
 * network-order message identifier unless the sub-message flag is set. GetLength, Save and Load
 * apply the same flag check to the header, then handle the three fields in the same order. The
 * unsigned fields go through the UInt variants of Serializer in all three methods. Load throws
 * RENVIVIAException when the header is not nMsgID.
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
	public sealed class RES_V140_PurchaseResult : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 37801034;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (data)
		//------------------------------------------------------
		public int nErrCode;
		/// <summary>
		/// These two fields are unsigned, so they are sized with GetUIntLength, written with
		/// SaveUInt and read with LoadUInt. Changing the type means changing all three calls.
		/// </summary>
		public uint purchasedCount;
		public uint currentRuby;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public RES_V140_PurchaseResult()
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
			// The header is counted only when this is not a sub-message.
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}
			// The signed error code comes first, then the two unsigned counts, which is the same
			// order Save uses.
			nLength += Serializer.GetIntLength(nErrCode);
			nLength += Serializer.GetUIntLength(purchasedCount);
			nLength += Serializer.GetUIntLength(currentRuby);

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// The identifier is written in network byte order, e.g. 0x01020304 becomes bytes
				// 01 02 03 04 on a little-endian host.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveInt(stream, nErrCode);
			Serializer.SaveUInt(stream, purchasedCount);
			Serializer.SaveUInt(stream, currentRuby);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The header is read and compared before any field, so a wrong message leaves
				// these three fields unchanged.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("RES_V140_PurchaseResult.Load() - Invalid message identifier");
				}
			}
			// Fields are read in Save's order; purchasedCount and currentRuby use LoadUInt to
			// match SaveUInt.
			nErrCode = Serializer.LoadInt(stream);
			purchasedCount = Serializer.LoadUInt(stream);
			currentRuby = Serializer.LoadUInt(stream);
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
