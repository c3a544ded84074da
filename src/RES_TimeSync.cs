/*
 * Builds a reply that holds one server timestamp, a long, as a binary message. GetLength, Save and
 * Load each handle an optional message ID header followed by that single field.
 */
using System.IO;
using System.Net;

public sealed class RES_TimeSync : RENVIVIA.IMessage
{
	public const int nMsgID = 255162090;
	
	private bool bSubMessageFlag;
	public long serverTimeStamp;
	
	public RES_TimeSync()
	{
	
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!this.bSubMessageFlag)
		{
			nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		nLength += RENVIVIA.Translator.Serializer.GetLongLength(this.serverTimeStamp);
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		// The timestamp is the only payload, so with the flag set the message is just this one
		// field.
		RENVIVIA.Translator.Serializer.SaveLong(stream, this.serverTimeStamp);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// With the flag clear, the first four bytes must decode big-endian to 255162090.
			// Otherwise Load throws and the timestamp is left unread.
			int readMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (readMsgID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_TimeSync.Load() - Invalid message identifier");
		}
		this.serverTimeStamp = RENVIVIA.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
