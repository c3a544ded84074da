/*
 * Serializes the server's answer to a daily-level start request. A four-byte error code always
 * follows the optional ID header, and only a zero code carries the rest. That rest is the
 * transaction id, the level, the equipped items, levelTimes, showActivity, and a list of
 * MapExtraItemLimit entries. Each entry writes, reads and sizes itself through its own Save, Load
 * and GetLength. GetLength mirrors Save field by field, so callers can size a buffer before
 * writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace XMSG
{
	public sealed class RES_DailyLevelLevelStart : IMessage
	{
		public const int nMsgID = 10909;

		private bool bSubMessageFlag;

		/// <summary>
		/// Zero means success. Any other value ends the message right after this field in
		/// GetLength, Save and Load.
		/// </summary>
		public int nErrCode;

		public long txId;

		public short levelId;

		public byte equippedItemIdListCount;

		public List<CommonRewardType> equippedItemIdList;

		public byte levelTimes;

		public int showActivity;

		/// <summary>
		/// On the wire this list is prefixed by a full int count, unlike the byte-counted item
		/// list.
		/// </summary>
		public List<MapExtraItemLimit> itemLimit;

		public RES_DailyLevelLevelStart()
		{
			this.equippedItemIdList = new List<CommonRewardType>();
			this.itemLimit = new List<MapExtraItemLimit>();
			this.bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return 10909;
		}

		public override int GetLength()
		{
			int num = 0;
			if (!this.bSubMessageFlag)
			{
				num += Serializer.GetIntLength(10909);
			}
			num += Serializer.GetIntLength(this.nErrCode);
			if (this.nErrCode == 0)
			{
				num += Serializer.GetLongLength(this.txId);
				num += Serializer.GetShortLength(this.levelId);
				// One byte for the item count, which Save writes as a byte.
				num++;
				for (int i = 0; i < this.equippedItemIdList.Count; i++)
				{
					CommonRewardType item = this.equippedItemIdList[i];
					num += Serializer.GetShortLength((short)item);
				}
				// One byte for levelTimes.
				num++;
				num += Serializer.GetIntLength(this.showActivity);
				// The count prefix for itemLimit; each entry then reports its own size.
				num += Serializer.GetIntLength(this.itemLimit.Count);
				for (int i = 0; i < this.itemLimit.Count; i++)
				{
					num += this.itemLimit[i].GetLength();
				}
			}
			return num;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(10909));
			}
			Serializer.SaveInt(stream, this.nErrCode);
			if (this.nErrCode == 0)
			{
				Serializer.SaveLong(stream, this.txId);
				Serializer.SaveShort(stream, this.levelId);
				// The count is refreshed from the list, so with 2 items Save writes 2 and then two
				// shorts. Counts above 255 wrap when cast to byte.
				this.equippedItemIdListCount = (byte)this.equippedItemIdList.Count;
				Serializer.SaveByte(stream, this.equippedItemIdListCount);
				for (int i = 0; i < this.equippedItemIdList.Count; i++)
				{
					Serializer.SaveShort(stream, (short)this.equippedItemIdList[i]);
				}
				Serializer.SaveByte(stream, this.levelTimes);
				Serializer.SaveInt(stream, this.showActivity);
				Serializer.SaveInt(stream, this.itemLimit.Count);
				for (int i = 0; i < this.itemLimit.Count; i++)
				{
					this.itemLimit[i].Save(stream);
				}
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nNetOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nNetOrder != 10909)
				{
					throw new RENVIVIAException("RES_DailyLevelLevelStart.Load() - Invalid message identifier");
				}
			}
			this.nErrCode = Serializer.LoadInt(stream);
			// On a non-zero code, none of the success fields are read, and they keep their
			// previous values.
			if (this.nErrCode == 0)
			{
				this.txId = Serializer.LoadLong(stream);
				this.levelId = Serializer.LoadShort(stream);
				this.equippedItemIdList.Clear();
				this.equippedItemIdListCount = Serializer.LoadByte(stream);
				for (int i = 0; i < this.equippedItemIdListCount; i++)
				{
					CommonRewardType item = (CommonRewardType)Serializer.LoadShort(stream);
					this.equippedItemIdList.Add(item);
				}
				this.levelTimes = Serializer.LoadByte(stream);
				this.showActivity = Serializer.LoadInt(stream);
				// The count is held in a local only. A new MapExtraItemLimit is created for each
				// entry after the list is cleared.
				int num = Serializer.LoadInt(stream);
				this.itemLimit.Clear();
				for (int i = 0; i < num; i++)
				{
					MapExtraItemLimit item2 = new MapExtraItemLimit();
					item2.Load(stream);
					this.itemLimit.Add(item2);
				}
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
