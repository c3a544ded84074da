/*
 * Carries an unsigned level, two integers and a boolean through a binary stream for the IMessage
 * framework. Save writes an optional big-endian identifier and then the fields, and Load reads
 * them back in the same order. GetLength reports the matching size, so a caller can allocate
 * before writing.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class MINIMON_PUZZLE_PIECE_INFO : IMessage
{
	public const int nMsgID = 19975994;

	private bool bSubMessageFlag;

	public uint appearLevel;

	public int minimonId;

	public int pieceNumber;

	public bool bGet;

	public MINIMON_PUZZLE_PIECE_INFO()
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
		num += Serializer.GetUIntLength(appearLevel);
		num += Serializer.GetIntLength(minimonId);
		num += Serializer.GetIntLength(pieceNumber);
		return num + Serializer.GetBooleanLength(bGet);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, appearLevel);
		Serializer.SaveInt(stream, minimonId);
		Serializer.SaveInt(stream, pieceNumber);
		Serializer.SaveBoolean(stream, bGet);
	}

	/// <summary>
	/// The identifier check runs before any field is assigned, so a rejected record leaves the
	/// earlier field values in place.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 19975994)
			{
				throw new RENVIVIAException("MINIMON_PUZZLE_PIECE_INFO.Load() - Invalid message identifier");
			}
		}
		appearLevel = Serializer.LoadUInt(stream);
		minimonId = Serializer.LoadInt(stream);
		pieceNumber = Serializer.LoadInt(stream);
		bGet = Serializer.LoadBoolean(stream);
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
