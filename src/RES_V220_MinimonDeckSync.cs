/// <summary>
/// 请求小怪兽列表
/// </summary>
public sealed class RES_V220_MinimonDeckSync : global::RENVIVIA.IMessage
{
	/// <summary>
	/// Identifies this message
	/// </summary>
	public const int nMsgID = (int)0x2CD59BA;

	
	/// <summary>
	/// When true, the message ID header is omitted from GetLength, Save and Load, leaving the count
	/// and the entries.
	/// </summary>
	private 
	bool bSubMessageFlag;

	/// <summary>
	/// Entries are written in list order; Load clears and refills this list, so its contents are
	/// replaced rather than merged.
	/// </summary>
	public 
	global::System.Collections.Generic.List< RENVIVIAMinimon > mimimons;

	public
	RES_V220_MinimonDeckSync()
	{
		this.mimimons = new global::System.Collections.Generic.List< RENVIVIAMinimon >();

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
		
		// The count prefix is a raw Int32 written by BinaryWriter, always 4 bytes, so it is added
		// as a constant. Example: three entries outside sub-message mode give the ID's length plus
		// 4 plus the three GetMessageLength results.
		num += 4;
		foreach(global::RENVIVIA.IMessage msg in this.mimimons)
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
		
		// The count is written big-endian, and Load reads it back with NetworkToHostOrder.
		stream.Write(global::System.Net.IPAddress.HostToNetworkOrder(this.mimimons.Count));
		foreach(global::RENVIVIA.IMessage msg in this.mimimons)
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
				throw new global::RENVIVIA.RENVIVIAException("RES_V220_MinimonDeckSync.Load() - Invalid message identifier");
			}
		}
		
		this.mimimons.Clear();
		int mimimons_count = global::System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count leaves the list empty.
		for( int i=0;i<mimimons_count; i++ )
		{
			RENVIVIAMinimon obj = new RENVIVIAMinimon();
			// Each entry is a new RENVIVIAMinimon filled by LoadMessage before it is added.
			global::RENVIVIA.Translator.Serializer.LoadMessage(stream, obj);
			this.mimimons.Add(obj);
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
