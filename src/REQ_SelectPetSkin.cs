/*
 * Reads and writes a request with a user number, a pet id and a pet skin id under message id
 * 10828. GetLength, Save and Load share one field order, nUserNo, pet_id, pet_skin_id, after an id
 * prefix present only when the sub-message flag is false. Adding, removing or reordering a field
 * means changing all three methods together, or the reader falls out of step with the writer.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class REQ_SelectPetSkin : IMessage
{
    public const int nMsgID = 10828;    
	
	private bool bSubMessageFlag;
	
	public  long nUserNo;	
	
	public  short pet_id;	
	
	public  short pet_skin_id;	
	
	
    public REQ_SelectPetSkin()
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
		// The id is counted only for a top-level message, matching the check in Save.
		if ( !bSubMessageFlag )
        	nLength += Serializer.GetIntLength(nMsgID);
        nLength += Serializer.GetLongLength(nUserNo);
        nLength += Serializer.GetShortLength(pet_id);
        nLength += Serializer.GetShortLength(pet_skin_id);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		

		// The id goes out big-endian through HostToNetworkOrder; the fields that follow are
		// written by the Serializer helpers.
		if ( !bSubMessageFlag )
	        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
        Serializer.SaveLong(stream, nUserNo);
        Serializer.SaveShort(stream, pet_id);
        // pet_skin_id is written last, after pet_id, and Load reads it back in that same position.
        Serializer.SaveShort(stream, pet_skin_id);    }

    public override void Load(BinaryReader stream)
    {
        // A top-level message checks its id first and throws RENVIVIAException on a mismatch, before
        // any field is read.
        if( !bSubMessageFlag )
		{
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("REQ_SelectPetSkin.Load() - Invalid message identifier");
	        }
		}

        nUserNo = Serializer.LoadLong(stream);
        pet_id = Serializer.LoadShort(stream);
        pet_skin_id = Serializer.LoadShort(stream);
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
