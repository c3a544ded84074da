/// <summary>
/// 请求小怪兽列表
/// </summary>
public sealed class RES_V230_MinimonDeckSync : global::RENVIVIA.IMessage
{
	/// <summary>
	/// Identifies this message
	/// </summary>
	public const int nMsgID = (int)0x3EC6FCA;

	
	/// <summary>
	/// When true, the ID header is skipped in all three methods, leaving equippedMinimonId, the
	/// count and the entries.
	/// </summary>
	private 
	bool bSubMessageFlag;

	/// <summary>
	/// Serialized before the list, so it comes first on the wire after any header.
	/// </summary>
	public 
	int equippedMinimonId;

	public 
	global::System.Collections.Generic.List< RENVIVIAMinimon > minimons;

	public
	RES_V230_MinimonDeckSync()
	{
		this.minimons = new global::System.Collections.Generic.List< RENVIVIAMinimon >();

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
		
		num += global::RENVIVIA.Translator.Serializer.GetIntLength(this.equippedMinimonId);
		// The list count is a raw 4-byte Int32 written by BinaryWriter, hence the constant.
		// Example: two entries as a sub-message give equippedMinimonId's int length plus 4 plus
		// both GetMessageLength results.
		num += 4;
		foreach(global::RENVIVIA.IMessage msg in this.minimons)
		{
			num += global::RENVIVIA.Translator.Serializer.GetMessageLength(msg);
		}
		
		return num;
	}

	[XLua.DoNotGen]
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(global::System.Net.IPAddress.HostToNetworkOrder((int)nMsgID));
		}
		
		// The order is fixed: equippedMinimonId, then the count, then each entry; Load reads in
		// exactly this order.
		global::RENVIVIA.Translator.Serializer.SaveInt(stream, this.equippedMinimonId);
		stream.Write(global::System.Net.IPAddress.HostToNetworkOrder(this.minimons.Count));
		foreach(global::RENVIVIA.IMessage msg in this.minimons)
		{
			global::RENVIVIA.Translator.Serializer.SaveMessage(stream, msg);
		}
	}

	[XLua.DoNotGen]
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgId=global::System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(msgId!=nMsgID)
			{
				throw new global::RENVIVIA.RENVIVIAException("RES_V230_MinimonDeckSync.Load() - Invalid message identifier");
			}
		}
		
		this.equippedMinimonId=global::RENVIVIA.Translator.Serializer.LoadInt(stream);
		// Cleared before refilling so that a reused instance holds only the entries just read.
		this.minimons.Clear();
		int minimons_count = global::System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or less reads no entries.
		for( int i=0;i<minimons_count; i++ )
		{
			RENVIVIAMinimon obj = new RENVIVIAMinimon();
			// Each entry is loaded into a new object before it is added to the list.
			global::RENVIVIA.Translator.Serializer.LoadMessage(stream, obj);
			this.minimons.Add(obj);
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
