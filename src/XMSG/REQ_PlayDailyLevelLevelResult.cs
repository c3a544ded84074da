/*
 * Serializes the request that reports a finished daily level: level, completion flag, score and
 * medal, then a flag that decides whether the equipped-item list follows. Save, Load and GetLength
 * all branch on isItemConsumeOnLevelStart at the same point. They have to change together to keep
 * the byte layout and its predicted length in step. As in the other messages here, a big-endian ID
 * leads the body unless the sub-message flag is set.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
namespace XMSG
{
	public sealed class REQ_PlayDailyLevelLevelResult : IMessage
	{
		public const int nMsgID = 10910;

		private bool bSubMessageFlag;

		public int levelId;

		public bool isComplete;

		public int score;

		public byte medal;

		/// <summary>
		/// When true, the item count and the item list are left out of the stream entirely.
		/// </summary>
		public bool isItemConsumeOnLevelStart;

		public byte equippedItemIdListCount;

		public List<CommonRewardType> equippedItemIdList;

		public REQ_PlayDailyLevelLevelResult()
		{
			this.equippedItemIdList = new List<CommonRewardType>();
			this.bSubMessageFlag = false;
		}

		public override int GetID()
		{
			return 10910;
		}

		public override int GetLength()
		{
			int num = 0;
			if (!this.bSubMessageFlag)
			{
				num += Serializer.GetIntLength(10910);
			}
			num += Serializer.GetIntLength(this.levelId);
			num += Serializer.GetBooleanLength(this.isComplete);
			num += Serializer.GetIntLength(this.score);
			num += Serializer.GetByteLength(this.medal);
			num += Serializer.GetBooleanLength(this.isItemConsumeOnLevelStart);
			// The item section is sized only in the case where Save writes it.
			if (!this.isItemConsumeOnLevelStart)
			{
				num += Serializer.GetByteLength(this.equippedItemIdListCount);
				for (int i = 0; i < this.equippedItemIdList.Count; i++)
				{
					num += Serializer.GetShortLength((short)this.equippedItemIdList[i]);
				}
			}
			return num;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(10910));
			}
			Serializer.SaveInt(stream, this.levelId);
			Serializer.SaveBoolean(stream, this.isComplete);
			Serializer.SaveInt(stream, this.score);
			Serializer.SaveByte(stream, this.medal);
			Serializer.SaveBoolean(stream, this.isItemConsumeOnLevelStart);
			if (!this.isItemConsumeOnLevelStart)
			{
				// The count field is synced with the list before writing. With 3 items, a count
				// byte of 3 is written, followed by three shorts. A list longer than 255 wraps
				// when cast.
				this.equippedItemIdListCount = (byte)this.equippedItemIdList.Count;
				Serializer.SaveByte(stream, this.equippedItemIdListCount);
				for (int i = 0; i < this.equippedItemIdList.Count; i++)
				{
					Serializer.SaveShort(stream, (short)this.equippedItemIdList[i]);
				}
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nNetOrder = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				// The header is read and compared before any field, so a wrong ID throws before
				// any member of this instance changes.
				if (nNetOrder != 10910)
				{
					throw new RENVIVIAException("REQ_PlayDailyLevelLevelResult.Load() - Invalid message identifier");
				}
			}
			this.levelId = Serializer.LoadInt(stream);
			this.isComplete = Serializer.LoadBoolean(stream);
			this.score = Serializer.LoadInt(stream);
			this.medal = Serializer.LoadByte(stream);
			this.isItemConsumeOnLevelStart = Serializer.LoadBoolean(stream);
			// If the flag arrives true, the list and its count keep whatever this instance held
			// before.
			if (!this.isItemConsumeOnLevelStart)
			{
				this.equippedItemIdList.Clear();
				this.equippedItemIdListCount = Serializer.LoadByte(stream);
				for (int i = 0; i < this.equippedItemIdListCount; i++)
				{
					CommonRewardType item = (CommonRewardType)Serializer.LoadShort(stream);
					this.equippedItemIdList.Add(item);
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
