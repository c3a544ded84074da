/*
 * Response to an inventory use: an error code, followed by the reward type that was used only when
 * the error code is zero. GetLength, Save and Load each test nErrCode the same way, so the
 * optional field is counted, written and read together; changing the test in one place alone would
 * shift every later byte.
 */
using System.IO;

public class RES_UseGameInven : RENVIVIA.IMessage
{
	public const int nMsgID = 79983066;
	
	private bool bSubMessageFlag;
	
	public int nErrCode;
	
	public CommonRewardType usedRewardId;
	
	public RES_UseGameInven()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID() { return nMsgID; }
	
	public override int GetLength()
	{
		int iMsgLen = 0;
		
		if ( !bSubMessageFlag )
		{
			iMsgLen += RENVIVIA.Translator.Serializer.GetIntLength( nMsgID );
		}

		iMsgLen += RENVIVIA.Translator.Serializer.GetIntLength( nErrCode );
		
		if ( nErrCode == 0 )
		{
			// The enum travels as a 16-bit value, and the (short) cast wraps anything outside
			// -32768..32767; for example, 70000 would be counted and sent as 4464.
			iMsgLen += RENVIVIA.Translator.Serializer.GetShortLength( (short)( (int)usedRewardId ) );
		}
		
		return iMsgLen;
	}
	
	public override void Save( BinaryWriter SaveStream )
	{
		if ( !bSubMessageFlag )
		{
			RENVIVIA.Translator.Serializer.SaveInt( SaveStream, nMsgID );
		}

		RENVIVIA.Translator.Serializer.SaveInt( SaveStream, nErrCode );
		
		if ( nErrCode == 0 )
		{
			RENVIVIA.Translator.Serializer.SaveShort( SaveStream, (short)( (int)usedRewardId ) );
		}
	}
	
	public override void Load( BinaryReader LoadStream )
	{
		if ( !bSubMessageFlag )
		{
			if ( RENVIVIA.Translator.Serializer.LoadInt( LoadStream ) != nMsgID )
			{
				throw new RENVIVIA.RENVIVIAException( "RES_UseGameInven.Load() - Invalid message identifier" );
			}
		}

		nErrCode = RENVIVIA.Translator.Serializer.LoadInt( LoadStream );
		
		// With a nonzero error code nothing more is read, and usedRewardId keeps whatever it held
		// before Load was called.
		if ( nErrCode == 0 )
		{
			usedRewardId = (CommonRewardType)( RENVIVIA.Translator.Serializer.LoadShort( LoadStream ) );
		}
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	
	public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
