/// <summary>
/// Serializes a response after an optional big-endian message-ID header, with four fields:
/// resultCode, minimonId and two unsigned balances, currentRuby and currentCoin. Save, Load and
/// GetLength handle the four fields in the same order, and the balances use the unsigned Serializer
/// helpers in all three. Load throws when the header ID is wrong, and the sub-message flag
/// suppresses the header on both the write and read side.
/// </summary>
public sealed class RES_V230_MinimonGatchaRoulette : RENVIVIA.IMessage
{
	public const int nMsgID = 24780042;

	private bool bSubMessageFlag;

	public int resultCode;

	public int minimonId;

	public uint currentRuby;

	public uint currentCoin;

	public RES_V230_MinimonGatchaRoulette()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 24780042;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(24780042);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(resultCode);
		num += RENVIVIA.Translator.Serializer.GetIntLength(minimonId);
		// The two balances are uint, so they go through GetUIntLength, matching SaveUInt and
		// LoadUInt below.
		num += RENVIVIA.Translator.Serializer.GetUIntLength(currentRuby);
		return num + RENVIVIA.Translator.Serializer.GetUIntLength(currentCoin);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(24780042));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, resultCode);
		RENVIVIA.Translator.Serializer.SaveInt(stream, minimonId);
		RENVIVIA.Translator.Serializer.SaveUInt(stream, currentRuby);
		RENVIVIA.Translator.Serializer.SaveUInt(stream, currentCoin);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 24780042)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V230_MinimonGatchaRoulette.Load() - Invalid message identifier");
			}
		}
		// resultCode comes first in the stream, ahead of minimonId and the two balances.
		resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		minimonId = RENVIVIA.Translator.Serializer.LoadInt(stream);
		currentRuby = RENVIVIA.Translator.Serializer.LoadUInt(stream);
		currentCoin = RENVIVIA.Translator.Serializer.LoadUInt(stream);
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
