/*
 * Serializes a request carrying one user number, nUserNo, as a message with ID 10320. GetLength,
 * Save and Load walk the same fields in the same order, and the sub-message flag decides for all
 * three whether the leading ID header is present.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_AchievementList : IMessage
{
    public const int nMsgID = 10320;

    private bool bSubMessageFlag;

    public long nUserNo;
    
	public REQ_AchievementList()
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

        nBytesUsed += Serializer.GetLongLength(nUserNo);

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			// HostToNetworkOrder puts the ID in big-endian order, so 10320 (0x2850) goes out as
			// bytes 00 00 28 50 whatever the host's byte order.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveLong(stream, nUserNo);
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				throw new RENVIVIAException("REQ_AchievementList.Load() - Invalid message identifier");
			}
		}

        nUserNo = Serializer.LoadLong(stream);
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
