/*
 * Builds and checks a request message with no fields of its own. When it stands alone, its whole
 * wire form is its identifier, which Save writes as a big-endian Int32 and Load reads back and
 * verifies.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V170_EventStageInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 102215386;
	
	private bool bSubMessageFlag;
	
	public REQ_V170_EventStageInfo ()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	
	public override int GetLength()
	{
		int iMsgLen = 0;
		
		// When the flag marks this as a sub-message, the identifier is left out, so the length is
		// zero and Save and Load touch no bytes at all.
		if ( !bSubMessageFlag )
		{
			iMsgLen += Serializer.GetIntLength(nMsgID);
		}
		return iMsgLen;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if ( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}
	}
	
	public override void Load( BinaryReader stream )
	{
		if ( !bSubMessageFlag )
		{
			int _iMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if (_iMessageID != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_V170_EventStageInfo.Load() - Invalid message identifier");
			}
		}
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
