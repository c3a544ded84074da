/// <summary>
/// Serializes a request with five fields after an optional big-endian message-ID header: payType,
/// two unsigned prices and two double-chance flags. GetLength, Save and Load all walk the fields in
/// one order: payType, rubyPrice, coinPrice, rubyDoubleChance, coinDoubleChance. A change to one
/// method must be mirrored in the other two, or lengths and reads go wrong. Load throws when the
/// header ID does not match, and the sub-message flag removes the header from all three methods.
/// </summary>
public sealed class REQ_V240_MinimonGatchaRoulette : RENVIVIA.IMessage
{
	public const int nMsgID = 208513146;

	private bool bSubMessageFlag;

	public int payType;

	public uint rubyPrice;

	public uint coinPrice;

	public bool rubyDoubleChance;

	public bool coinDoubleChance;

	public REQ_V240_MinimonGatchaRoulette()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 208513146;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(208513146);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(payType);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(rubyPrice);
		num += RENVIVIA.Translator.Serializer.GetUIntLength(coinPrice);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(rubyDoubleChance);
		return num + RENVIVIA.Translator.Serializer.GetBooleanLength(coinDoubleChance);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(208513146));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, payType);
		RENVIVIA.Translator.Serializer.SaveUInt(stream, rubyPrice);
		RENVIVIA.Translator.Serializer.SaveUInt(stream, coinPrice);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, rubyDoubleChance);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, coinDoubleChance);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The header was written with HostToNetworkOrder, so it is read as a raw Int32 and
			// converted back before the comparison.
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 208513146)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_V240_MinimonGatchaRoulette.Load() - Invalid message identifier");
			}
		}
		// Fields are read back in exactly the order Save wrote them; reading the flags before the
		// prices would misinterpret the bytes.
		payType = RENVIVIA.Translator.Serializer.LoadInt(stream);
		rubyPrice = RENVIVIA.Translator.Serializer.LoadUInt(stream);
		coinPrice = RENVIVIA.Translator.Serializer.LoadUInt(stream);
		rubyDoubleChance = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		coinDoubleChance = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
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
