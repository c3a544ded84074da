/*
 * Defines a request with no fields, whose only encoded content is the 4-byte message identifier in
 * network byte order. The sub-message flag removes even that, so GetLength returns zero, Save
 * writes nothing and Load consumes nothing. The writer and the reader have to agree on the flag
 * for the stream position to stay correct.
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
	public sealed class REQ_V210_LuckyChainMail : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 105821850;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public REQ_V210_LuckyChainMail()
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
			// The identifier is the only contribution, so this returns zero for a sub-message.
			if (!bSubMessageFlag)
			{
				nLength += Serializer.GetIntLength(nMsgID);
			}

			return nLength;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// Nothing else is written after the header, because the message carries no data.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The message has no fields, so the header check is the whole of Load. It throws
				// RENVIVIAException when the value is not nMsgID, and it reads nothing when the
				// flag is set.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("REQ_V210_LuckyChainMail.Load() - Invalid message identifier");
				}
			}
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
