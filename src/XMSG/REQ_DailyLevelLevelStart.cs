/*
 * Serializes the request that starts a daily level: a big-endian message ID header unless the
 * sub-message flag is set, then a one-byte count and each equipped item as a short. GetLength sums
 * the sizes of the same fields that Save writes, and Load reads that layout back.
 * SetSubMessageFlag has to be called before Save or Load when the header must be left out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace XMSG
{
	public sealed class REQ_DailyLevelLevelStart : IMessage
	{
		/// <summary>
		/// Written as the header by Save, checked by Load, and also returned by GetID.
		/// </summary>
		public const int nMsgID = 10908;

		/// <summary>
		/// When true, Save skips the four-byte ID header, Load does not read it, and GetLength does
		/// not count it.
		/// </summary>
		private bool bSubMessageFlag;

		public byte equippedItemIdListCount;

		public List<CommonRewardType> equippedItemIdList;

		public REQ_DailyLevelLevelStart()
		{
			this.equippedItemIdList = new List<CommonRewardType>();
			this.bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return 10908;
		}

		public override int GetLength()
		{
			int num = 0;
			if (!this.bSubMessageFlag)
			{
				num += Serializer.GetIntLength(10908);
			}
			num += Serializer.GetByteLength(this.equippedItemIdListCount);
			for (int i = 0; i < this.equippedItemIdList.Count; i++)
			{
				num += Serializer.GetShortLength((short)this.equippedItemIdList[i]);
			}
			return num;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(10908));
			}
			// The count goes out as a byte, so a list of 300 items is announced as 44, and only
			// lists of up to 255 entries round-trip.
			Serializer.SaveByte(stream, (byte)this.equippedItemIdList.Count);
			for (int i = 0; i < this.equippedItemIdList.Count; i++)
			{
				Serializer.SaveShort(stream, (short)this.equippedItemIdList[i]);
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nNetOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nNetOrder != 10908)
				{
					throw new RENVIVIAException("REQ_DailyLevelLevelStart.Load() - Invalid message identifier");
				}
			}
			// Clearing first means a reused instance holds only the items read from this stream.
			this.equippedItemIdList.Clear();
			this.equippedItemIdListCount = Serializer.LoadByte(stream);
			for (int i = 0; i < this.equippedItemIdListCount; i++)
			{
				CommonRewardType item = (CommonRewardType)Serializer.LoadShort(stream);
				this.equippedItemIdList.Add(item);
			}
		}

		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}

		public override bool GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}
}
