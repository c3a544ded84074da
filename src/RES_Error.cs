/*
 * Defines an error response carrying one int error code, written after a 4-byte network-order ID
 * header unless the sub-message flag is set. GetLength, Save and Load all follow that same layout,
 * so a top-level message is 4 + 4 = 8 bytes and a sub-message is 4.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_Error : IMessage
{
	public const int nMsgID = 141432410;
	
	public int nErrorCode = new int();
	
	private bool bSubMessageFlag = false;
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override int GetLength()
	{
		int nOrgLength = 0;
		
		if(!bSubMessageFlag)
		{
			nOrgLength = nOrgLength + Serializer.GetIntLength(nMsgID);
		}
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.nErrorCode);
		
		return nOrgLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The code goes through Serializer.SaveInt rather than the raw header write, so its byte
		// order is whatever Serializer uses.
		Serializer.SaveInt(stream, this.nErrorCode);
	}
	
	/// <summary>
	/// An ID that is not this message's throws RENVIVIAException, so a normal reply is never parsed as
	/// an error.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("RES_Error.Load() - Invalid message identifier");
			}
		}
		// Without the header check, as a sub-message, any 4 bytes at this position are accepted as
		// the error code.
		this.nErrorCode = Serializer.LoadInt(stream);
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
