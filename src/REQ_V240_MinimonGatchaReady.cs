/// <summary>
/// Encodes a request with no fields, so its whole payload is the big-endian message-ID header,
/// which Load checks against the expected ID. When the sub-message flag is set, GetLength returns
/// 0, Save writes nothing and Load reads nothing, so the message then has no bytes at all.
/// </summary>
public sealed class REQ_V240_MinimonGatchaReady : RENVIVIA.IMessage
{
	public const int nMsgID = 52901482;

	private bool bSubMessageFlag;

	public REQ_V240_MinimonGatchaReady()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 52901482;
	}

	public override int GetLength()
	{
		int result = 0;
		if (!bSubMessageFlag)
		{
			result = 0 + RENVIVIA.Translator.Serializer.GetIntLength(52901482);
		}
		return result;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(52901482));
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 52901482)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_V240_MinimonGatchaReady.Load() - Invalid message identifier");
			}
		}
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
