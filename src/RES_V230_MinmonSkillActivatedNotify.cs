/// <summary>
/// Serializes a notification with a minimonId and a variable-length list of skill IDs, after an
/// optional big-endian message-ID header. The list is written as a 4-byte big-endian count followed
/// by each ID, and Load rebuilds it from that count. The constructor creates the list before any
/// call can use it.
/// </summary>
public sealed class RES_V230_MinmonSkillActivatedNotify : RENVIVIA.IMessage
{
	public const int nMsgID = 208094778;

	private bool bSubMessageFlag;

	public int minimonId;

	public System.Collections.Generic.List<int> skillIds;

	public RES_V230_MinmonSkillActivatedNotify()
	{
		skillIds = new System.Collections.Generic.List<int>();
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 208094778;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(208094778);
		}
		num += RENVIVIA.Translator.Serializer.GetIntLength(minimonId);
		// Adds the 4 bytes of the count prefix that Save writes with BinaryWriter.Write(int); an
		// empty list still costs these 4 bytes.
		num += 4;
		foreach (int skillId in skillIds)
		{
			num += RENVIVIA.Translator.Serializer.GetIntLength(skillId);
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(208094778));
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, minimonId);
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(skillIds.Count));
		foreach (int skillId in skillIds)
		{
			RENVIVIA.Translator.Serializer.SaveInt(stream, skillId);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 208094778)
			{
				throw new RENVIVIA.RENVIVIAException("RES_V230_MinmonSkillActivatedNotify.Load() - Invalid message identifier");
			}
		}
		minimonId = RENVIVIA.Translator.Serializer.LoadInt(stream);
		// Clearing first stops entries from an earlier Load from staying in the list when the
		// object is reused.
		skillIds.Clear();
		// The count is big-endian like the header, so it is converted back to host order; a count
		// of 0 or less leaves the list empty.
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			int item = RENVIVIA.Translator.Serializer.LoadInt(stream);
			skillIds.Add(item);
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
