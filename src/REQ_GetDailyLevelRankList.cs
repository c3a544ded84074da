/*
 * Serializes a message carrying a user number (long) and a page number (short) after an optional
 * message ID written big-endian. The sub-message flag decides whether that ID is counted by
 * GetLength, written by Save and checked by Load. The flag must be set before those calls and must
 * match the peer's setting, or every following field shifts by the ID's width.
 */
using UnityEngine;

public sealed class REQ_GetDailyLevelRankList : RENVIVIA.IMessage
{
	public const int nMsgID = 10902;

	private bool bSubMessageFlag;

	public long userNo;

	public short curPage;

	public REQ_GetDailyLevelRankList()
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
			num += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		num += RENVIVIA.Translator.Serializer.GetLongLength(userNo);
		return num + RENVIVIA.Translator.Serializer.GetShortLength(curPage);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Wire order is userNo then curPage, and Load reads them in that same order. Swapping one
		// side alone would read the long from the wrong bytes.
		RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
		RENVIVIA.Translator.Serializer.SaveShort(stream, curPage);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_GetDailyLevelRankList.Load() - Invalid message identifier");
			}
		}
		userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		curPage = RENVIVIA.Translator.Serializer.LoadShort(stream);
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
