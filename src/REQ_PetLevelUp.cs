/*
 * Reads and writes a request with a user number and a pet id under message id 10834, in the same
 * field order in GetLength, Save and Load. A top-level message is prefixed with its id; when
 * SetSubMessageFlag(true) has been called, the id is left out of the length, the written bytes and
 * the read.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class REQ_PetLevelUp : IMessage
{
    public const int nMsgID = 10834;    
	
	private bool bSubMessageFlag;
	
	public  long nUserNo;	
	
	public  short pet_id;	
	
	
    public REQ_PetLevelUp()
    {
		
		bSubMessageFlag = false;
    }

    public override int GetID()     
	{
        return nMsgID;
    }

    public override int GetLength()
    {
		int nLength = 0;
		// The length must match what Save writes: the id counts only when Save will write it.
		if ( !bSubMessageFlag )
        	nLength += Serializer.GetIntLength(nMsgID);
        nLength += Serializer.GetLongLength(nUserNo);
        nLength += Serializer.GetShortLength(pet_id);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		

		if ( !bSubMessageFlag )
	        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
        Serializer.SaveLong(stream, nUserNo);
        Serializer.SaveShort(stream, pet_id);    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
		{
	        // The id is read in network byte order and turned back to host order before it is
	        // compared with nMsgID.
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("REQ_PetLevelUp.Load() - Invalid message identifier");
	        }
		}

        nUserNo = Serializer.LoadLong(stream);
        pet_id = Serializer.LoadShort(stream);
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
