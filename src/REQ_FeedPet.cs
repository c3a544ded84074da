/*
 * Reads and writes a request carrying a user number and a pet id under message id 10830.
 * GetLength, Save and Load use the same field order: an optional message id, then nUserNo, then
 * pet_id. The sub-message flag decides whether that id prefix is present, so the writer and the
 * reader must set it the same way or every later field is misread.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class REQ_FeedPet : IMessage
{
    public const int nMsgID = 10830;    
	
	private bool bSubMessageFlag;
	
	public  long nUserNo;	
	
	public  short pet_id;	
	
	
    public REQ_FeedPet()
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
		if ( !bSubMessageFlag )
        	nLength += Serializer.GetIntLength(nMsgID);
        nLength += Serializer.GetLongLength(nUserNo);
        nLength += Serializer.GetShortLength(pet_id);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		

		// Only a top-level message writes its id; HostToNetworkOrder puts it in big-endian order,
		// which Load undoes with NetworkToHostOrder.
		if ( !bSubMessageFlag )
	        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
        Serializer.SaveLong(stream, nUserNo);
        Serializer.SaveShort(stream, pet_id);    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
		{
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        // A wrong id throws before any field is read, so nUserNo and pet_id keep their earlier
	        // values.
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("REQ_FeedPet.Load() - Invalid message identifier");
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
