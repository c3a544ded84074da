/*
 * Serializes one page of king-rank entries. The layout is an optional big-endian message ID, then
 * current and maximum page as shorts, then a one-byte entry count, then each DailyLevelKingRank
 * written by its own Save. Load rebuilds rankList from the count byte it reads. Save instead takes
 * the count from rankList itself, so the written count always matches the entries that follow it.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class RES_GetDailyLevelKingRankList : RENVIVIA.IMessage
{
	public const int nMsgID = 10905;

	private bool bSubMessageFlag;

	public short curPage;

	public short maxPage;

	public byte rankListCount;

	public List<DailyLevelKingRank> rankList;

	public RES_GetDailyLevelKingRankList()
	{
		rankList = new List<DailyLevelKingRank>();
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
		num += RENVIVIA.Translator.Serializer.GetShortLength(curPage);
		num += RENVIVIA.Translator.Serializer.GetShortLength(maxPage);
		num += RENVIVIA.Translator.Serializer.GetByteLength(rankListCount);
		// Each entry reports its own size, so the total grows with the entries actually held in
		// rankList.
		for (int i = 0; i < rankList.Count; i++)
		{
			num += rankList[i].GetLength();
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveShort(stream, curPage);
		RENVIVIA.Translator.Serializer.SaveShort(stream, maxPage);
		// Because the count is one byte, a page can describe at most 255 entries. The
		// rankListCount field is neither read nor updated by Save.
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)rankList.Count);
		for (int i = 0; i < rankList.Count; i++)
		{
			rankList[i].Save(stream);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_GetDailyLevelKingRankList.Load() - Invalid message identifier");
			}
		}
		curPage = RENVIVIA.Translator.Serializer.LoadShort(stream);
		maxPage = RENVIVIA.Translator.Serializer.LoadShort(stream);
		// Clearing first makes a reused instance replace its previous page on Load instead of
		// appending to it.
		rankList.Clear();
		rankListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		// Exactly rankListCount entries are read. With a count of 0 the list stays empty and
		// reading stops after the count byte.
		for (int i = 0; i < rankListCount; i++)
		{
			DailyLevelKingRank dailyLevelKingRank = new DailyLevelKingRank();
			dailyLevelKingRank.Load(stream);
			rankList.Add(dailyLevelKingRank);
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
