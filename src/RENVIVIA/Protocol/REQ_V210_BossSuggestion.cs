/*
 * Defines a request with no fields, so its whole encoding is the 4-byte message identifier in
 * network byte order. When the sub-message flag is set, GetLength returns zero, Save writes
 * nothing and Load reads nothing. The writer and the reader must therefore set the flag the same
 * way.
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
	public sealed class REQ_V210_BossSuggestion : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 101717450;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public REQ_V210_BossSuggestion()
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
			// With no fields, the header is the only thing counted. A sub-message therefore has
			// length zero, and a top-level one has whatever Serializer reports for one int.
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
				// This write is the message's entire output; it is skipped when the sub-message
				// flag is set.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// Checking the header is all Load does. A mismatch throws RENVIVIAException, and
				// with the flag set the stream is not read at all.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("REQ_V210_BossSuggestion.Load() - Invalid message identifier");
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
