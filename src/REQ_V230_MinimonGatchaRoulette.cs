/// <summary>
/// Serializes a request carrying one integer, payType. Save writes a big-endian message-ID header
/// and then payType. Load reads the header back, rejects a mismatched ID and then reads payType,
/// and GetLength sums the same parts. The sub-message flag drops the header from all three methods,
/// so both ends must set it alike or the stream falls out of step.
/// </summary>
public sealed class REQ_V230_MinimonGatchaRoulette : RENVIVIA.IMessage
{
	public const int nMsgID = 248124346;

	private bool bSubMessageFlag;

	public int payType;

	public REQ_V230_MinimonGatchaRoulette()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 248124346;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(248124346);
		}
		return num + RENVIVIA.Translator.Serializer.GetIntLength(payType);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(248124346));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, payType);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The ID is converted back from network order before comparing; any other value means
			// the bytes belong to a different message type.
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 248124346)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_V230_MinimonGatchaRoulette.Load() - Invalid message identifier");
			}
		}
		payType = RENVIVIA.Translator.Serializer.LoadInt(stream);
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
