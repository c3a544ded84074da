/*
 * Reads and writes a request with a user number and a pet id under message id 10832. GetLength,
 * Save and Load each walk the fields in the same order, nUserNo then pet_id, after an id prefix
 * that only top-level messages carry. The flag has to be set before GetLength, Save or Load is
 * called, because all three depend on it.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class REQ_RefreshPetReward : IMessage
{
    public const int nMsgID = 10832;    
	
	private bool bSubMessageFlag;
	
	public  long nUserNo;	
	
	public  short pet_id;	
	
	
    public REQ_RefreshPetReward()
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
		// As a sub-message the size is just the two fields; otherwise the id is counted too.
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
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        // On a mismatch RENVIVIAException is thrown and nothing is loaded.
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("REQ_RefreshPetReward.Load() - Invalid message identifier");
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
