/*
 * Serializes a response made of an int result code and a nested RUBYGOODS message, placed after a
 * 4-byte network-order identifier unless the sub-message flag is set. The constructor creates the
 * nested object, and GetLength, Save and Load then pass that same instance to Serializer's message
 * methods. All three methods check the flag for the header and handle the fields in the same
 * order. Load throws RENVIVIAException when the identifier read is not nMsgID.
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
	public sealed class RES_V210_LuckyChainMail : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 203732730;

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
		public RES_V210_LuckyChainMail()
		{
			// This object must exist before Load runs, because Load hands it to
			// Serializer.LoadMessage to fill and does not replace it.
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
			// Only this message's header depends on this flag; nothing here sets a flag on
			// rubyGoods.
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}
			nLength += Serializer.GetIntLength(resultCode);
			// The size of rubyGoods is whatever Serializer.GetMessageLength reports for its
			// current contents.
			nLength += Serializer.GetMessageLength(rubyGoods);

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
			// The field order resultCode then rubyGoods must match the reads in Load.
			Serializer.SaveInt(stream, resultCode);
			Serializer.SaveMessage(stream, rubyGoods);
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The identifier is checked before either field is read, so a wrong stream leaves
				// resultCode and rubyGoods unchanged.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("RES_V210_LuckyChainMail.Load() - Invalid message identifier");
				}
			}
			resultCode = Serializer.LoadInt(stream);
			// rubyGoods is filled in place rather than reassigned, so it keeps the instance
			// created in the constructor.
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
