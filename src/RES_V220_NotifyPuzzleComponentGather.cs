/// <summary>
/// Serializes a notification holding one boolean, isPuzzleComplete, after an optional big-endian
/// message-ID header. GetLength, Save and Load each skip the header when the sub-message flag is
/// set. Otherwise Load checks the header and throws on a mismatch before reading the flag.
/// </summary>
public sealed class RES_V220_NotifyPuzzleComponentGather : RENVIVIA.IMessage
{
	public const int nMsgID = 76359962;

	private bool bSubMessageFlag;

	public bool isPuzzleComplete;

	public RES_V220_NotifyPuzzleComponentGather()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 76359962;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(76359962);
		}
		return num + RENVIVIA.Translator.Serializer.GetBooleanLength(isPuzzleComplete);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(76359962));
		}
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isPuzzleComplete);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 76359962)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V220_NotifyPuzzleComponentGather.Load() - Invalid message identifier");
			}
		}
		// Read with LoadBoolean to match SaveBoolean in Save; this is the last field, so nothing
		// follows it in the message.
		isPuzzleComplete = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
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
