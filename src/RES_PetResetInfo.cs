/*
 * Encodes and decodes message 10836, which holds a UserPetInfoClientBean followed by a short, and
 * hands the bean's bytes to the bean's own GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using RENVIVIA.Translator;

public sealed class RES_PetResetInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 10836;

	bool bSubMessageFlag;

	public UserPetInfoClientBean userPetInfoClientBean;
	public short disHp;

	public RES_PetResetInfo()
	{

		// The bean is created up front because Load fills it in place rather than replacing it,
		// and GetLength and Save call into it directly.
		userPetInfoClientBean = new UserPetInfoClientBean();

		bSubMessageFlag = false;

	}

	public override int GetID() 
	{ 
		return 10836;
	}
	
	public override int GetLength()
	{
		int nLenth_ = 0;
		
		if (!bSubMessageFlag)
		{
			nLenth_ += Serializer.GetIntLength(10836);
		}
		
		nLenth_ += userPetInfoClientBean.GetLength();
		nLenth_ += Serializer.GetShortLength(disHp);
		
		return nLenth_;
		
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10836));
		}
		
		userPetInfoClientBean.Save(stream);
		Serializer.SaveShort(stream, disHp);

	}
	
	public override void Load(BinaryReader stream)
	{
		int nMsgId;

		if (!bSubMessageFlag)
		{
			nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgId != 10836)
			{
				throw new RENVIVIA.RENVIVIAException("RES_PetResetInfo.Load() - Invalid message identifier");
			}
		}
		
		// The bean is read before disHp to mirror Save, and since there is no error-code guard
		// here, both parts are read on every Load.
		userPetInfoClientBean.Load(stream);
		disHp = Serializer.LoadShort(stream);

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
