/// <summary>
/// 装备小怪兽
/// </summary>
public sealed class REQ_V230_EquipMinimon : global::RENVIVIA.IMessage
{
	/// <summary>
	/// Identifies this message
	/// </summary>
	public const int nMsgID = (int)0xA84292A;

	
	/// <summary>
	/// When true, the ID header is skipped by GetLength, Save and Load, leaving only minimonDescId
	/// on the wire.
	/// </summary>
	private 
	bool bSubMessageFlag;

	/// <summary>
	/// The only body field, written and read after the header in the same slot by Save and Load.
	/// </summary>
	public 
	int minimonDescId;

	public
	REQ_V230_EquipMinimon()
	{
		bSubMessageFlag = false;
	}
	[XLua.DoNotGen]
	public override int GetID()
	{
		return nMsgID;
	}

	[XLua.DoNotGen]
	public override int GetLength()
	{
		int num = 0;
		
		if(!bSubMessageFlag)
		{
			num += global::RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		// Must track Save: the header length, if any, plus one int for minimonDescId.
		num += global::RENVIVIA.Translator.Serializer.GetIntLength(this.minimonDescId);
		return num;
	}

	[XLua.DoNotGen]
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			// The ID goes out in network byte order, matching the NetworkToHostOrder in Load.
			stream.Write(global::System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
		}
		
		global::RENVIVIA.Translator.Serializer.SaveInt(stream, this.minimonDescId);
	}

	[XLua.DoNotGen]
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgId=global::System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws before minimonDescId is read if the leading int belongs to another message.
			if(msgId!=nMsgID)
			{
				throw new global::RENVIVIA.RENVIVIAException("REQ_V230_EquipMinimon.Load() - Invalid message identifier");
			}
		}
		
		this.minimonDescId=global::RENVIVIA.Translator.Serializer.LoadInt(stream);
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag=bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	
}
