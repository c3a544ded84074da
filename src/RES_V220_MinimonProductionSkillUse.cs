/// <summary>
/// Serializes a response after a big-endian message-ID header, which is left out when the
/// sub-message flag is set. Its fields are resultCode, a reward ID and amount, a 64-bit
/// lastSkillUseTime and minimonDescId. Save and Load process the fields in the same order, and
/// GetLength sums the Serializer lengths of those same fields, so all three must change together.
/// Load throws a RENVIVIAException if the header ID differs from the expected one.
/// </summary>
public sealed class RES_V220_MinimonProductionSkillUse : RENVIVIA.IMessage
{
	public const int nMsgID = 205996810;

	private bool bSubMessageFlag;

	public int resultCode;

	public int rewardId;

	public int rewardAmount;

	public long lastSkillUseTime;

	public int minimonDescId;

	public RES_V220_MinimonProductionSkillUse()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 205996810;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(205996810);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(resultCode);
		num += RENVIVIA.Translator.Serializer.GetIntLength(rewardId);
		num += RENVIVIA.Translator.Serializer.GetIntLength(rewardAmount);
		// lastSkillUseTime is the only long field, so its length comes from GetLongLength rather
		// than GetIntLength.
		num += RENVIVIA.Translator.Serializer.GetLongLength(lastSkillUseTime);
		return num + RENVIVIA.Translator.Serializer.GetIntLength(minimonDescId);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(205996810));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, resultCode);
		RENVIVIA.Translator.Serializer.SaveInt(stream, rewardId);
		RENVIVIA.Translator.Serializer.SaveInt(stream, rewardAmount);
		// Saved with SaveLong to match LoadLong in Load; using an int helper here would shift
		// every later field in the stream.
		RENVIVIA.Translator.Serializer.SaveLong(stream, lastSkillUseTime);
		RENVIVIA.Translator.Serializer.SaveInt(stream, minimonDescId);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 205996810)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V220_MinimonProductionSkillUse.Load() - Invalid message identifier");
			}
		}
		resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		rewardId = RENVIVIA.Translator.Serializer.LoadInt(stream);
		rewardAmount = RENVIVIA.Translator.Serializer.LoadInt(stream);
		lastSkillUseTime = RENVIVIA.Translator.Serializer.LoadLong(stream);
		minimonDescId = RENVIVIA.Translator.Serializer.LoadInt(stream);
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
