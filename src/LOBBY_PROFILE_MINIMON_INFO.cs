/*
 * Reads and writes a record of two integers and a boolean, in the order id, stackCount, equipped,
 * which Save, Load and GetLength must all keep.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class LOBBY_PROFILE_MINIMON_INFO : IMessage
{
	public const int nMsgID = 46541242;

	/// <summary>
	/// When true, the identifier header is not counted, written or read. The same flag must
	/// therefore be set before Save and before Load, because a mismatch shifts every later field by
	/// the four header bytes.
	/// </summary>
	private bool bSubMessageFlag;

	public int id;

	public int stackCount;

	public bool equipped;

	public LOBBY_PROFILE_MINIMON_INFO()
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
		num += Serializer.GetIntLength(id);
		num += Serializer.GetIntLength(stackCount);
		return num + Serializer.GetBooleanLength(equipped);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, id);
		Serializer.SaveInt(stream, stackCount);
		Serializer.SaveBoolean(stream, equipped);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 46541242)
			{
				throw new RENVIVIAException("LOBBY_PROFILE_MINIMON_INFO.Load() - Invalid message identifier");
			}
		}
		id = Serializer.LoadInt(stream);
		stackCount = Serializer.LoadInt(stream);
		equipped = Serializer.LoadBoolean(stream);
	}

	/// <summary>
	/// Set this before calling GetLength too, because the size it returns includes the header only
	/// while the flag is false.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
