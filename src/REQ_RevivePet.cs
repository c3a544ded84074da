/*
 * Encodes and decodes message 10842, a request with a user number and a pet id, through a
 * BinaryWriter and a BinaryReader.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class REQ_RevivePet : RENVIVIA.IMessage
{
	public const int nMsgID = 10842;

	bool bSubMessageFlag;

	public long nUserNo;
	public short pet_id;

	public REQ_RevivePet()
	{

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10842;
	}
	
	/// <summary>
	/// The length must match what Save writes: the header when this is not a sub-message, then the
	/// long and the short.
	/// </summary>
	public override int GetLength()
	{
		int nLenth_ = 0;
		
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10842);
		}
		
		nLenth_ += Serializer.GetLongLength(nUserNo);
		nLenth_ += Serializer.GetShortLength(pet_id);
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10842));
		}
		
		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveShort(stream, pet_id);

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;

		// A mismatched id throws an RENVIVIAException before any field is read, so the fields keep
		// their prior values.
		if (!bSubMessageFlag)
		{
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgId != 10842)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_RevivePet.Load() - Invalid message identifier");
			}
		}
		
		// Fields are read in the exact order Save wrote them, user number before pet id, and
		// reordering either side shifts every later byte.
		nUserNo = Serializer.LoadLong(stream);
		pet_id = Serializer.LoadShort(stream);

	}
	
	/// <summary>
	/// The flag must be set the same way on the writing and the reading side, or one side expects a
	/// header that the other omits.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
