/*
 * Serializes one page of daily level rank entries with the same layout as the king-rank page:
 * optional big-endian ID, then curPage and maxPage as shorts, then a one-byte count, then
 * DailyLevelRank entries. GetLength, Save and Load must follow this one field order. The
 * sub-message flag has to agree between sender and receiver.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class RES_GetDailyLevelRankList : RENVIVIA.IMessage
{
	public const int nMsgID = 10903;

	private bool bSubMessageFlag;

	public short curPage;

	public short maxPage;

	public byte rankListCount;

	public List<DailyLevelRank> rankList;

	public RES_GetDailyLevelRankList()
	{
		rankList = new List<DailyLevelRank>();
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
		// The count byte is taken from rankList.Count, so up to 255 entries fit. rankListCount
		// only reflects what Load last read.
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
				throw new RENVIVIA.RENVIVIAException("RES_GetDailyLevelRankList.Load() - Invalid message identifier");
			}
		}
		curPage = RENVIVIA.Translator.Serializer.LoadShort(stream);
		maxPage = RENVIVIA.Translator.Serializer.LoadShort(stream);
		// Emptied before reading so entries from an earlier Load on the same instance do not
		// remain.
		rankList.Clear();
		rankListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		for (int i = 0; i < rankListCount; i++)
		{
			// A fresh DailyLevelRank is created per entry and loads its own fields from the stream
			// in sequence.
			DailyLevelRank dailyLevelRank = new DailyLevelRank();
			dailyLevelRank.Load(stream);
			rankList.Add(dailyLevelRank);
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
