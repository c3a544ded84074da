/*
 * Request message with the same empty-body shape as other requests but its own identifier. Save
 * emits only the big-endian identifier unless the sub-message flag is set, and Load reads it back
 * and throws RENVIVIAException on any other value.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V170_EventStageLobbyInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 197035866;
	
	private bool bSubMessageFlag;
	
	public REQ_V170_EventStageLobbyInfo ()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	
	public override int GetLength()
	{
		int iMsgLen = 0;
		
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
			// NetworkToHostOrder undoes the HostToNetworkOrder applied in Save, so the comparison
			// against nMsgID is made in the host's own byte order.
			int _iMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if (_iMessageID != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_V170_EventStageLobbyInfo.Load() - Invalid message identifier");
			}
		}
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
