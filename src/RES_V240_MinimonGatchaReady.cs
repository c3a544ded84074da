/// <summary>
/// Serializes a response after an optional big-endian message-ID header: two integer discount
/// amounts and four booleans, a chance-up and a double-chance flag each for ruby and for coin.
/// GetLength, Save and Load walk the six fields in one order: both discounts, then rubyChanceUp,
/// rubyDoubleChance, coinChanceUp, coinDoubleChance. The four booleans sit side by side with no
/// names in the stream, so reordering them in one method silently swaps values rather than failing.
/// Load throws on a wrong header ID, and the sub-message flag removes the header from all three
/// methods.
/// </summary>
public sealed class RES_V240_MinimonGatchaReady : RENVIVIA.IMessage
{
	public const int nMsgID = 58497306;

	private bool bSubMessageFlag;

	public int rubyDiscountAmount;

	public int coinDiscountAmount;

	public bool rubyChanceUp;

	public bool rubyDoubleChance;

	public bool coinChanceUp;

	public bool coinDoubleChance;

	public RES_V240_MinimonGatchaReady()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 58497306;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(58497306);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(rubyDiscountAmount);
		num += RENVIVIA.Translator.Serializer.GetIntLength(coinDiscountAmount);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(rubyChanceUp);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(rubyDoubleChance);
		num += RENVIVIA.Translator.Serializer.GetBooleanLength(coinChanceUp);
		return num + RENVIVIA.Translator.Serializer.GetBooleanLength(coinDoubleChance);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(58497306));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, rubyDiscountAmount);
		RENVIVIA.Translator.Serializer.SaveInt(stream, coinDiscountAmount);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, rubyChanceUp);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, rubyDoubleChance);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, coinChanceUp);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, coinDoubleChance);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The header is read as a raw Int32 and turned back from network order before it is
			// checked against the expected ID.
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 58497306)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V240_MinimonGatchaReady.Load() - Invalid message identifier");
			}
		}
		rubyDiscountAmount = RENVIVIA.Translator.Serializer.LoadInt(stream);
		coinDiscountAmount = RENVIVIA.Translator.Serializer.LoadInt(stream);
		// The ruby flags are read before the coin flags, mirroring the order Save used.
		rubyChanceUp = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		rubyDoubleChance = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		coinChanceUp = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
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
