/*
 * Serializes one ranking profile entry to and from a binary stream: an unsigned 16-bit rank, an
 * unsigned score and three UTF-8 strings. GetLength adds up the same fields that Save writes and
 * Load reads, in the same order, so a caller can size a buffer before calling Save. Unless the
 * sub-message flag is set, the identifier comes first in network byte order, and Load rejects any
 * other identifier.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class EVENT_LEVEL_SCORE_RANKING_PROFILE : IMessage
{
	/// <summary>
	/// Save writes this as the header, and Load compares the first Int32 it reads against it. Load
	/// repeats the value as a literal, so the constant and the literal must change together.
	/// </summary>
	public const int nMsgID = 139996906;

	private bool bSubMessageFlag;

	public ushort nRank;

	public uint nScore;

	public string strMid;

	public string strNick;

	public string strPictureUrl;

	public EVENT_LEVEL_SCORE_RANKING_PROFILE()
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
		num += Serializer.GetUShortLength(nRank);
		num += Serializer.GetUIntLength(nScore);
		num += Serializer.GetStringLength(strMid, "utf-8");
		num += Serializer.GetStringLength(strNick, "utf-8");
		return num + Serializer.GetStringLength(strPictureUrl, "utf-8");
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUShort(stream, nRank);
		Serializer.SaveUInt(stream, nScore);
		Serializer.SaveString(stream, strMid, "utf-8");
		Serializer.SaveString(stream, strNick, "utf-8");
		Serializer.SaveString(stream, strPictureUrl, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 139996906)
			{
				throw new RENVIVIAException("EVENT_LEVEL_SCORE_RANKING_PROFILE.Load() - Invalid message identifier");
			}
		}
		nRank = Serializer.LoadUShort(stream);
		nScore = Serializer.LoadUInt(stream);
		strMid = Serializer.LoadString(stream, "utf-8");
		strNick = Serializer.LoadString(stream, "utf-8");
		strPictureUrl = Serializer.LoadString(stream, "utf-8");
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
