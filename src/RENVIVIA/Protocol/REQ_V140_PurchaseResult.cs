/*
 * Serializes a request holding a long user number and a UTF-8 product id string, placed after a
 * 4-byte network-order message identifier unless the sub-message flag is set. GetLength, Save and
 * Load apply the same flag check to the header and then handle the two fields in the same order,
 * so a change to one has to be made in all three. Load throws RENVIVIAException when the header
 * does not equal nMsgID.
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
	public sealed class REQ_V140_PurchaseResult : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 230627690;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (data)
		//------------------------------------------------------
		public long userNo;
		/// <summary>
		/// The same "utf-8" name is used for this string in GetLength, Save and Load, and it must
		/// stay the same in all three.
		/// </summary>
		public string purchasedProductId;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public REQ_V140_PurchaseResult()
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
			// The header is counted only for a top-level message, matching the skip in Save and
			// Load.
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}
			nLength += Serializer.GetLongLength(userNo);
			nLength += Serializer.GetStringLength(purchasedProductId, "utf-8");

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// The header is written in network byte order, and Load reverses this with
				// NetworkToHostOrder.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
			Serializer.SaveLong(stream, userNo);
			Serializer.SaveString(stream, purchasedProductId, "utf-8");
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The header is consumed and checked before any field is read, so a stream for
				// another message leaves userNo and purchasedProductId untouched.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("REQ_V140_PurchaseResult.Load() - Invalid message identifier");
				}
			}
			// Fields are read in Save's order: user number first, then product id.
			userNo = Serializer.LoadLong(stream);
			purchasedProductId = Serializer.LoadString(stream, "utf-8");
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
