/// <summary>
/// 请求小怪兽列表
/// </summary>
public sealed class REQ_V230_MinimonDeckSync : global::RENVIVIA.IMessage
{
	/// <summary>
	/// Identifies this message
	/// </summary>
	public const int nMsgID = (int)0x74BB9CA;

	/// <summary>
	/// When true, Save writes nothing, Load reads nothing and GetLength returns 0, since the ID
	/// header is the whole message.
	/// </summary>
	private 
	bool bSubMessageFlag;
	[XLua.DoNotGen]
	public
	REQ_V230_MinimonDeckSync()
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
		// Matches Save byte for byte: the ID's length outside sub-message mode, else 0.
		int num = 0;
		
		if(!bSubMessageFlag)
		{
			num += global::RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		return num;
	}

	[XLua.DoNotGen]
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			// The ID is converted to network byte order, matching the NetworkToHostOrder in Load.
			stream.Write(global::System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
		}
	}

	[XLua.DoNotGen]
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgId=global::System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws, leaving the stream past the 4 bytes already read.
			if(msgId!=nMsgID)
			{
				throw new global::RENVIVIA.RENVIVIAException("REQ_V230_MinimonDeckSync.Load() - Invalid message identifier");
			}
		}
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
