/*
 * Serializes a message whose only payload is a page number sent as a short. It is preceded by the
 * message ID, written big-endian through IPAddress.HostToNetworkOrder unless the sub-message flag
 * is set. GetLength, Save and Load all branch on that one flag. It therefore has to be set before
 * any of them runs, and both ends must use the same value.
 */
using UnityEngine;

public sealed class REQ_GetDailyLevelKingRankList : RENVIVIA.IMessage
{
	public const int nMsgID = 10904;

	private bool bSubMessageFlag;

	public short curPage;

	public REQ_GetDailyLevelKingRankList()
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
		return num + RENVIVIA.Translator.Serializer.GetShortLength(curPage);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		RENVIVIA.Translator.Serializer.SaveShort(stream, curPage);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A stream that starts with any other ID is rejected here with RENVIVIAException,
			// before the page number is read.
			if (num != nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_GetDailyLevelKingRankList.Load() - Invalid message identifier");
			}
		}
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
