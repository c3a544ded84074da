/*
 * Serializes a record of two integers and two 64-bit longs, following the same pattern as the
 * other IMessage types. An optional big-endian identifier comes first, then the fields in
 * declaration order, and GetLength, Save and Load all use that order.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RENVIVIAMinimon : IMessage
{
	public const int nMsgID = 177083306;

	private bool bSubMessageFlag;

	public int minimonDescriptorId;

	public int stackCount;

	/// <summary>
	/// Both longs are stored and sent as raw 64-bit values, and this class applies no conversion or
	/// range check to them or to the integers.
	/// </summary>
	public long lastSkillActivated;

	public long expireDate;

	public RENVIVIAMinimon()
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
		num += Serializer.GetIntLength(minimonDescriptorId);
		num += Serializer.GetIntLength(stackCount);
		num += Serializer.GetLongLength(lastSkillActivated);
		return num + Serializer.GetLongLength(expireDate);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, minimonDescriptorId);
		Serializer.SaveInt(stream, stackCount);
		Serializer.SaveLong(stream, lastSkillActivated);
		Serializer.SaveLong(stream, expireDate);
	}

	/// <summary>
	/// Reading the header consumes four bytes through ReadInt32 and reverses their order with
	/// NetworkToHostOrder, mirroring the HostToNetworkOrder call in Save.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 177083306)
			{
				throw new RENVIVIAException("RENVIVIAMinimon.Load() - Invalid message identifier");
			}
		}
		minimonDescriptorId = Serializer.LoadInt(stream);
		stackCount = Serializer.LoadInt(stream);
		lastSkillActivated = Serializer.LoadLong(stream);
		expireDate = Serializer.LoadLong(stream);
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
