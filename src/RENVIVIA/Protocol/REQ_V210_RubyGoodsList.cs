/*
 * Defines a request that carries no fields: its encoding is just the 4-byte message identifier,
 * written in network byte order. With the sub-message flag set, GetLength is zero and Save and
 * Load neither write nor read anything. Both ends must use the same flag setting, or the next read
 * will start at the wrong position.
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
	public sealed class REQ_V210_RubyGoodsList : IMessage
	{
		//------------------------------------------------------
		// Public (constants)
		//------------------------------------------------------
		public const int nMsgID = 167636426;

		//------------------------------------------------------
		// Private (data)
		//------------------------------------------------------
		private bool bSubMessageFlag;

		//------------------------------------------------------
		// Public (methods)
		//------------------------------------------------------
		public REQ_V210_RubyGoodsList()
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
			// No fields follow, so the identifier is the only thing counted. It is skipped for a
			// sub-message, giving zero.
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
				// This header is everything Save produces for this message.
				stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// Reading and checking this int is the only work Load does. A value other than
				// nMsgID throws RENVIVIAException.
				int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException("REQ_V210_RubyGoodsList.Load() - Invalid message identifier");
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
