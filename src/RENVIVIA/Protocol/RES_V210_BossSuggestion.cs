/*
 * Serializes a response made of an int result code followed by a nested RUBYGOODS message, placed
 * after a 4-byte network-order identifier unless the sub-message flag is set. The nested object is
 * created once in the constructor and then sized, written and filled in place through Serializer's
 * message methods. GetLength, Save and Load handle the header under the same flag check and the
 * two fields in the same order. Load throws RENVIVIAException when the header is not nMsgID.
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
	public sealed class RES_V210_BossSuggestion : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 150470346;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (data)
		//------------------------------------------------------
		public int resultCode;
		public RUBYGOODS rubyGoods;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public RES_V210_BossSuggestion()
		{
			// This object is allocated here because Load passes it to Serializer.LoadMessage and
			// never assigns a new one, so the loaded values land in this instance.
			rubyGoods = new RUBYGOODS();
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
			// This flag controls only this message's own header. It is not passed on to rubyGoods.
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}
			nLength += Serializer.GetIntLength(resultCode);
			// The nested length comes from Serializer.GetMessageLength on rubyGoods itself, so any
			// change to RUBYGOODS changes this total.
			nLength += Serializer.GetMessageLength(rubyGoods);

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
			// The result code is written before the nested message, and Load reads them in this
			// same order.
			Serializer.SaveInt(stream, resultCode);
			Serializer.SaveMessage(stream, rubyGoods);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The header is checked before resultCode or rubyGoods is touched, so a mismatch
				// leaves both as they were.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("RES_V210_BossSuggestion.Load() - Invalid message identifier");
				}
			}
			resultCode = Serializer.LoadInt(stream);
			// The return value is not used. rubyGoods is filled in place, so any code already
			// holding this reference sees the new values.
			Serializer.LoadMessage(stream, rubyGoods);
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
