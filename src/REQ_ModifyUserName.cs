/*
 * Serializes a request to change a user's name, message ID 10130, as a long userNo followed by
 * name as a UTF-8 string. The sub-message flag, set through SetSubMessageFlag, drops the ID header
 * from length, write and read alike, so sender and receiver must agree on it.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_ModifyUserName : IMessage
{
    public const int nMsgID = 10130;

    private bool bSubMessageFlag;

    public long userNo;
    public string name;
    
	public REQ_ModifyUserName()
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

        nBytesUsed += Serializer.GetLongLength(userNo);
        // The encoding name passed here must match the one in Save and Load, since the byte count
        // of a UTF-8 string depends on its characters and not just on how many there are.
        nBytesUsed += Serializer.GetStringLength(name, "utf-8");

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveLong(stream, userNo);
        Serializer.SaveString(stream, name, "utf-8");
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				throw new RENVIVIAException("REQ_ModifyUserName.Load() - Invalid message identifier");
			}
		}

        userNo = Serializer.LoadLong(stream);
        name = Serializer.LoadString(stream, "utf-8");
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
