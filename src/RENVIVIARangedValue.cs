/*
 * Serializes a pair of integers, upper then lower, framed like the other IMessage types with an
 * optional big-endian identifier.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RENVIVIARangedValue : IMessage
{
	public const int nMsgID = 206950010;

	private bool bSubMessageFlag;

	/// <summary>
	/// Nothing here checks that upper is at least lower. Both values are written and read exactly
	/// as held, so a pair with lower above upper round-trips unchanged.
	/// </summary>
	public int upper;

	public int lower;

	public RENVIVIARangedValue()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetIntLength(upper);
		return num + Serializer.GetIntLength(lower);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// On the wire upper comes first and lower second, and Load reads them in that order.
		// Swapping the two lines in only one of the methods would exchange the values.
		Serializer.SaveInt(stream, upper);
		Serializer.SaveInt(stream, lower);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 206950010)
			{
				throw new RENVIVIAException("RENVIVIARangedValue.Load() - Invalid message identifier");
			}
		}
		upper = Serializer.LoadInt(stream);
		lower = Serializer.LoadInt(stream);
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
