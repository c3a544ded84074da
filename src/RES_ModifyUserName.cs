/*
 * Serializes the response to a name change, message ID 10131, as an int error followed by a UTF-8
 * name string, behind the usual optional ID header controlled by the sub-message flag.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_ModifyUserName : IMessage
{
    public const int nMsgID = 10131;

    private bool bSubMessageFlag;

    public int error;
    public string name;
    
	public RES_ModifyUserName()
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

        nBytesUsed += Serializer.GetIntLength(error);
        // This counts name whatever the error value, matching Save and Load.
        nBytesUsed += Serializer.GetStringLength(name, "utf-8");

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveInt(stream, error);
        Serializer.SaveString(stream, name, "utf-8");
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				// Throws before error or name is read, so neither field changes on a wrong ID.
				throw new RENVIVIAException("RES_ModifyUserName.Load() - Invalid message identifier");
			}
		}

        error = Serializer.LoadInt(stream);
        // The name is always read, as Save and GetLength always include it. On a nonzero error,
        // name keeps its earlier value.
        string loadedName = Serializer.LoadString(stream, "utf-8");
        // Reading into a local first moves the stream past the string even when the value is then
        // dropped; with error 5, name stays unchanged but the next read starts after the string.
        if (error != 0) return;
        name = loadedName;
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
