/*
 * Serializes a response carrying a single int, error, as message ID 10151.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_GetEveryDayAward : IMessage
{
    /// <summary>
    /// Save writes this ID big-endian and Load checks it, unless the sub-message flag is set, in
    /// which case neither the header nor its length is included.
    /// </summary>
    public const int nMsgID = 10151;

    private bool bSubMessageFlag;

    public int error;
    
	public RES_GetEveryDayAward()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
        int nBytesUsed = 0;
		if(!bSubMessageFlag)
		{
			nBytesUsed += Serializer.GetIntLength(nMsgID);
		}

        // With the flag set, the length is just that of error, which is the whole payload.
        nBytesUsed += Serializer.GetIntLength(error);

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveInt(stream, error);
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				throw new RENVIVIAException("RES_GetEveryDayAward.Load() - Invalid message identifier");
			}
		}

        error = Serializer.LoadInt(stream);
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
