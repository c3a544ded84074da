/*
 * Reads and writes the reply to a pet feed under message id 10831. Once the optional id prefix has
 * been handled, the error code comes first and decides whether any payload follows: only when
 * nErrCode is 0 are pet_id, feed_times, the two wait times and feed_add_hp counted, written and
 * read. GetLength, Save and Load test the same condition, so the size they report and the bytes
 * they handle stay in step.
 */
using System.Net;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class RES_FeedPet : IMessage
{
    public const int nMsgID = 10831;    
	
	private bool bSubMessageFlag;
	
	public  int nErrCode;	
	
	public  short pet_id;	
	
	public  byte feed_times;	
	
	public  int feed_wait_time;	
	
	public  int feed_max_wait_time;	
	
	public  short feed_add_hp;	
	
	
    public RES_FeedPet()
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
		// With nErrCode 5, for example, only the id prefix and the error code are counted, and the
		// five payload fields add nothing.
		if ( nErrCode == 0 )
		{
        nLength += Serializer.GetShortLength(pet_id);
        nLength += Serializer.GetByteLength(feed_times);
        nLength += Serializer.GetIntLength(feed_wait_time);
        nLength += Serializer.GetIntLength(feed_max_wait_time);
        nLength += Serializer.GetShortLength(feed_add_hp);
		}
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		

		if ( !bSubMessageFlag )
	        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
        Serializer.SaveInt(stream, nErrCode);
		// A nonzero error code ends the message here, even if the payload fields hold values.
		if ( nErrCode == 0 )
		{
        Serializer.SaveShort(stream, pet_id);
        Serializer.SaveByte(stream, feed_times);
        Serializer.SaveInt(stream, feed_wait_time);
        Serializer.SaveInt(stream, feed_max_wait_time);
        Serializer.SaveShort(stream, feed_add_hp);    
		}
        }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
		{
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("RES_FeedPet.Load() - Invalid message identifier");
	        }
		}

        nErrCode = Serializer.LoadInt(stream);
		// On a nonzero error code Load returns without touching the payload fields, so they keep
		// whatever values the object held before.
		if ( nErrCode == 0 )
		{
        pet_id = Serializer.LoadShort(stream);
        // feed_times is a single byte, so it covers 0 to 255.
        feed_times = Serializer.LoadByte(stream);
        feed_wait_time = Serializer.LoadInt(stream);
        feed_max_wait_time = Serializer.LoadInt(stream);
        feed_add_hp = Serializer.LoadShort(stream);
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
