/*
 * Reads and writes the reply to a pet skin choice under message id 10829. After the optional id
 * prefix comes the error code; pet_id and pet_skin_id follow only when it is 0. GetLength, Save
 * and Load check the sub-message flag and the error code in the same order, so the size they
 * report and the bytes they handle always agree.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class RES_SelectPetSkin : IMessage
{
    public const int nMsgID = 10829;    
	
	private bool bSubMessageFlag;
	
	public  int nErrCode;	
	
	public  short pet_id;	
	
	public  short pet_skin_id;	
	
	
    public RES_SelectPetSkin()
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
        nLength += Serializer.GetIntLength(nErrCode);
		// A failed reply is only the id prefix and the error code; the two shorts are left out.
		if ( nErrCode == 0 )
		{
        nLength += Serializer.GetShortLength(pet_id);
        nLength += Serializer.GetShortLength(pet_skin_id);
		}
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		

		if ( !bSubMessageFlag )
	        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
        Serializer.SaveInt(stream, nErrCode);
		// Nothing is written after a nonzero error code, whatever values pet_id and pet_skin_id
		// hold.
		if ( nErrCode == 0 )
		{
        Serializer.SaveShort(stream, pet_id);
        Serializer.SaveShort(stream, pet_skin_id);    
		}
        }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
		{
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("RES_SelectPetSkin.Load() - Invalid message identifier");
	        }
		}

        nErrCode = Serializer.LoadInt(stream);
		// If the code is not 0, pet_id and pet_skin_id keep their earlier values, so a caller
		// should check nErrCode before using them.
		if ( nErrCode == 0 )
		{
        pet_id = Serializer.LoadShort(stream);
        pet_skin_id = Serializer.LoadShort(stream);
		} 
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
