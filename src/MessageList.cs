/// <summary>
/// Defines wire messages that write themselves to a binary stream and read themselves back, each
/// with a fixed integer ID. For every class, GetLength, Save and Load handle the same fields in the
/// same order, so the counted length matches the bytes written and a reader takes fields back in
/// the order they were saved. Unless the sub-message flag is set, every message starts with its ID,
/// and Load throws RENVIVIAException when the ID read does not match. The first six classes write
/// the ID through IPAddress byte-order conversion. The last three go through Serializer.SaveInt and
/// LoadInt instead.
/// </summary>
public sealed class RES_V210_RubyGoodsList : RENVIVIA.IMessage
{
	public RES_V210_RubyGoodsList()
	{
		// The list and the one-time goods object are created here so that Save and GetLength can
		// walk them, and Load can fill them, without null checks.
		this.rubyGoods = new System.Collections.Generic.List<RUBYGOODS>();
		this.oneTimeChanceGoods = new RUBYGOODS();
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		// Matches nMsgID; this value is also what Save writes and what Load expects as the header.
		return 164811178;
	}

	/// <summary>
	/// Sums the sizes of the same fields that Save writes, in the same order: an optional ID, the
	/// element count, each element's own length, the boolean, then the one-time goods. With two
	/// goods, that is ID + count + len(goods[0]) + len(goods[1]) + bool + len(oneTimeChanceGoods).
	/// </summary>
	public override int GetLength()
	{
		int num;
		num = 0;
		// The ID is counted only for a top-level message; when the sub-message flag is set, Save
		// omits it, so it must not be counted here either.
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(164811178);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.rubyGoods.Count);
		foreach (RENVIVIA.IMessage current in this.rubyGoods)
		{
			num += RENVIVIA.Translator.Serializer.GetMessageLength(current);
		}
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(this.hasOneTimeChanceGoods);
		// Counted even when hasOneTimeChanceGoods is false, because Save writes the object in
		// every case.
		num += RENVIVIA.Translator.Serializer.GetMessageLength(this.oneTimeChanceGoods);
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// The ID is converted to big-endian before BinaryWriter writes its four bytes, so
			// Load's NetworkToHostOrder gives back the same value on any host.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(164811178));
		}
		// The count comes before the elements so that Load knows how many RUBYGOODS entries to
		// read.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.rubyGoods.Count));
		foreach (RENVIVIA.IMessage current in this.rubyGoods)
		{
			RENVIVIA.Translator.Serializer.SaveMessage(stream, current);
		}
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.hasOneTimeChanceGoods);
		// Written whether or not the flag is set; the reader relies on this to keep its position
		// in the stream.
		RENVIVIA.Translator.Serializer.SaveMessage(stream, this.oneTimeChanceGoods);
		return;
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// Reads four bytes and converts them from network order. If the value differs from the
			// ID, the stream has already moved past those bytes when the exception is thrown.
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 164811178)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V210_RubyGoodsList.Load() - Invalid message identifier");
			}
		}
		// Clearing first makes reuse of one instance replace the old entries rather than append to
		// them.
		this.rubyGoods.Clear();
		int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or less reads no entries and leaves the list empty.
		for (int i = 0; i < count; i++)
		{
			RUBYGOODS goods = new RUBYGOODS();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, goods);
			this.rubyGoods.Add(goods);
		}
		this.hasOneTimeChanceGoods = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		// Loads into the existing instance made by the constructor, so that field must not be set
		// to null before Load is called.
		RENVIVIA.Translator.Serializer.LoadMessage(stream, this.oneTimeChanceGoods);
		return;
	}

	/// <summary>
	/// Has to be set the same way on the writing and reading sides before GetLength, Save or Load
	/// runs. Otherwise the reader either expects an ID that is not there or takes the ID as the
	/// first field.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 164811178;

	private bool bSubMessageFlag;

	public System.Collections.Generic.List<RUBYGOODS> rubyGoods;

	public bool hasOneTimeChanceGoods;

	public RUBYGOODS oneTimeChanceGoods;
}

/// <summary>
/// Carries no fields; its whole encoding is the ID, or nothing at all when the sub-message flag is
/// set.
/// </summary>
public sealed class RES_LuckyChainMailReceived : RENVIVIA.IMessage
{
	public RES_LuckyChainMailReceived()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 237192010;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(237192010);
		}
		// Returns only the ID's size, or 0 as a sub-message, since there is no payload.
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(237192010));
		}
		return;
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 237192010)
			{
				throw new RENVIVIA.RENVIVIAException("RES_LuckyChainMailReceived.Load() - Invalid message identifier");
			}
		}
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 237192010;

	private bool bSubMessageFlag;
}

/// <summary>
/// Request whose only payload is goodsId, written as an unsigned int after the optional ID.
/// </summary>
public sealed class REQ_V250_BuyGoods : RENVIVIA.IMessage
{
	public REQ_V250_BuyGoods()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 226822010;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(226822010);
		}
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.goodsId);
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(226822010));
		}
		RENVIVIA.Translator.Serializer.SaveUInt(stream, this.goodsId);
		return;
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 226822010)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_V250_BuyGoods.Load() - Invalid message identifier");
			}
		}
		this.goodsId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 226822010;

	private bool bSubMessageFlag;

	public uint goodsId;
}

/// <summary>
/// Reply carrying one signed resultCode after the optional ID.
/// </summary>
public sealed class RES_V250_BuyGoods : RENVIVIA.IMessage
{
	public RES_V250_BuyGoods()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 48528618;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(48528618);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.resultCode);
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(48528618));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, this.resultCode);
		return;
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 48528618)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V250_BuyGoods.Load() - Invalid message identifier");
			}
		}
		this.resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 48528618;

	private bool bSubMessageFlag;

	public int resultCode;
}

/// <summary>
/// Same layout as REQ_V250_BuyGoods, an optional ID followed by an unsigned goodsId, but under its
/// own ID, so the two cannot be read in place of each other.
/// </summary>
public sealed class REQ_V250_BuyChristmasPackage : RENVIVIA.IMessage
{
	public REQ_V250_BuyChristmasPackage()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 92038298;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(92038298);
		}
		num += RENVIVIA.Translator.Serializer.GetUIntLength(this.goodsId);
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(92038298));
		}
		RENVIVIA.Translator.Serializer.SaveUInt(stream, this.goodsId);
		return;
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 92038298)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_V250_BuyChristmasPackage.Load() - Invalid message identifier");
			}
		}
		this.goodsId = RENVIVIA.Translator.Serializer.LoadUInt(stream);
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 92038298;

	private bool bSubMessageFlag;

	public uint goodsId;
}

/// <summary>
/// Reply carrying one signed resultCode, laid out like RES_V250_BuyGoods but with a different ID.
/// </summary>
public sealed class RES_V250_BuyChristmasPackage : RENVIVIA.IMessage
{
	public RES_V250_BuyChristmasPackage()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 155808826;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(155808826);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.resultCode);
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(155808826));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, this.resultCode);
		return;
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 155808826)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V250_BuyChristmasPackage.Load() - Invalid message identifier");
			}
		}
		this.resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 155808826;

	private bool bSubMessageFlag;

	public int resultCode;
}

/// <summary>
/// Request made of a reward type and an int count. The ID is written with Serializer.SaveInt rather
/// than with an explicit byte-order conversion, and Load reads it back with LoadInt to match.
/// </summary>
public class REQ_UseInven : RENVIVIA.IMessage
{
	public REQ_UseInven()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 8009946;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(8009946);
		}
		// The reward type is sized and sent as a 16-bit short, so only enum values within the
		// short range come back unchanged from a round trip.
		num += RENVIVIA.Translator.Serializer.GetShortLength((short)this.rewardID);
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.num);
		return num;
	}

	public override void Save(System.IO.BinaryWriter SaveStream)
	{
		if (!this.bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(SaveStream, 8009946);
		}
		RENVIVIA.Translator.Serializer.SaveShort(SaveStream, (short)this.rewardID);
		RENVIVIA.Translator.Serializer.SaveInt(SaveStream, this.num);
		return;
	}

	public override void Load(System.IO.BinaryReader LoadStream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
			if (num != 8009946)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_UseInven.Load() - Invalid message identifier");
			}
		}
		// Casts the short back to CommonRewardType, mirroring the cast made in Save.
		this.rewardID = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadShort(LoadStream);
		this.num = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 8009946;

	private bool bSubMessageFlag;

	public CommonRewardType rewardID;

	public int num;
}

/// <summary>
/// Reply holding an error code, plus the used reward ID only when the code is 0.
/// </summary>
public class RES_UseInven : RENVIVIA.IMessage
{
	public RES_UseInven()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 230501018;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(230501018);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.nErrCode);
		// usedRewardId is counted only on success; this condition has to match the ones in Save
		// and Load, or the length will differ from the bytes written.
		if (this.nErrCode == 0)
		{
			num += RENVIVIA.Translator.Serializer.GetShortLength(this.usedRewardId);
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter SaveStream)
	{
		if (!this.bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(SaveStream, 230501018);
		}
		RENVIVIA.Translator.Serializer.SaveInt(SaveStream, this.nErrCode);
		// With a nonzero nErrCode the message ends right after the code, so usedRewardId is not
		// sent at all.
		if (this.nErrCode == 0)
		{
			RENVIVIA.Translator.Serializer.SaveShort(SaveStream, this.usedRewardId);
		}
		return;
	}

	public override void Load(System.IO.BinaryReader LoadStream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
			if (num != 230501018)
			{
				throw new RENVIVIA.RENVIVIAException("RES_UseInven.Load() - Invalid message identifier");
			}
		}
		this.nErrCode = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
		// When nErrCode is nonzero, nothing more is read and usedRewardId keeps whatever value it
		// had before, 0 for a new instance.
		if (this.nErrCode == 0)
		{
			this.usedRewardId = RENVIVIA.Translator.Serializer.LoadShort(LoadStream);
		}
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 230501018;

	private bool bSubMessageFlag;

	public int nErrCode;

	public short usedRewardId;
}

/// <summary>
/// Like REQ_UseInven, with a short levelId appended after the count; the ID again goes through
/// Serializer.SaveInt and LoadInt.
/// </summary>
public class REQ_UseGameInven : RENVIVIA.IMessage
{
	public REQ_UseGameInven()
	{
		this.bSubMessageFlag = false;
		return;
	}

	public override int GetID()
	{
		return 257464138;
	}

	public override int GetLength()
	{
		int num;
		num = 0;
		if (!this.bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(257464138);
		}
		num += RENVIVIA.Translator.Serializer.GetShortLength((short)this.rewardID);
		num += RENVIVIA.Translator.Serializer.GetIntLength(this.num);
		// levelId comes last in GetLength, Save and Load alike, so a reader that takes only the
		// first two fields would leave these two bytes unread.
		num += RENVIVIA.Translator.Serializer.GetShortLength(this.levelId);
		return num;
	}

	public override void Save(System.IO.BinaryWriter SaveStream)
	{
		if (!this.bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(SaveStream, 257464138);
		}
		RENVIVIA.Translator.Serializer.SaveShort(SaveStream, (short)this.rewardID);
		RENVIVIA.Translator.Serializer.SaveInt(SaveStream, this.num);
		RENVIVIA.Translator.Serializer.SaveShort(SaveStream, this.levelId);
		return;
	}

	public override void Load(System.IO.BinaryReader LoadStream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
			if (num != 257464138)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_UseGameInven.Load() - Invalid message identifier");
			}
		}
		// Fields are read in the order they were written: reward type as a short, count as an int,
		// then levelId.
		this.rewardID = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadShort(LoadStream);
		this.num = RENVIVIA.Translator.Serializer.LoadInt(LoadStream);
		this.levelId = RENVIVIA.Translator.Serializer.LoadShort(LoadStream);
		return;
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
		return;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	public const int nMsgID = 257464138;

	private bool bSubMessageFlag;

	public CommonRewardType rewardID;

	public int num;

	public short levelId;
}
