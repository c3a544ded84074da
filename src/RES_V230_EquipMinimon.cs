/// <summary>
/// 装备小怪兽
/// </summary>
public sealed class RES_V230_EquipMinimon : global::RENVIVIA.IMessage
{
	/// <summary>
	/// Identifies this message
	/// </summary>
	public const int nMsgID = (int)0x537A8DA;

	
	/// <summary>
	/// When true, the ID header is skipped everywhere, so the message is two ints: minimonDescId,
	/// then resultCode.
	/// </summary>
	private 
	bool bSubMessageFlag;

	public 
	int minimonDescId;

	/// <summary>
	/// Written and read after minimonDescId; swapping the order in only one of Save or Load would
	/// misread both fields.
	/// </summary>
	public 
	int resultCode;

	public
	RES_V230_EquipMinimon()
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
		
		num += global::RENVIVIA.Translator.Serializer.GetIntLength(this.minimonDescId);
		// Both body ints are counted, plus the header's length unless this is a sub-message.
		num += global::RENVIVIA.Translator.Serializer.GetIntLength(this.resultCode);
		return num;
	}

	[XLua.DoNotGen]
	public override void Save(System.IO.BinaryWriter stream)
	{
	    if (!bSubMessageFlag)
	    {
	        // The ID is sent in network byte order.
	        stream.Write(global::System.Net.IPAddress.HostToNetworkOrder((int) nMsgID));
	    }

	    // The body ints go through Serializer.SaveInt, unlike the header, which is written
	    // directly to the stream.
	    global::RENVIVIA.Translator.Serializer.SaveInt(stream, this.minimonDescId);
	    global::RENVIVIA.Translator.Serializer.SaveInt(stream, this.resultCode);
	}

	[XLua.DoNotGen]
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgId=global::System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws on a foreign ID before either body field is read.
			if(msgId!=nMsgID)
			{
				throw new global::RENVIVIA.RENVIVIAException("RES_V230_EquipMinimon.Load() - Invalid message identifier");
			}
		}
		
		this.minimonDescId=global::RENVIVIA.Translator.Serializer.LoadInt(stream);
		// Read in the same order Save writes them.
		this.resultCode=global::RENVIVIA.Translator.Serializer.LoadInt(stream);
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
