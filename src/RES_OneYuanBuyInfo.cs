/*
 * Defines binary network messages for reward and store-review exchanges. Each class holds its
 * payload fields and implements IMessage, so one object can report its size, write itself and read
 * itself back. GetLength adds up per-field sizes from Serializer. Save writes a 4-byte big-endian
 * message ID and then the fields, and Load reads and checks that ID before reading the fields in
 * the same order. The sub-message flag, off by default, drops the ID from all three methods, so
 * the writing and the reading side must set it the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
/// <summary>
/// Payload order on the wire is the flag, then the count byte, then the Reward entries. GetLength,
/// Save and Load must keep that order together.
/// </summary>
public sealed class RES_OneYuanBuyInfo : IMessage
	{
		/// <summary>
		/// Written first on the wire unless the message is a sub-message. On a little-endian host,
		/// HostToNetworkOrder turns 11311 (0x00002C2F) into the bytes 00 00 2C 2F.
		/// </summary>
		public const int nMsgID = 11311;
		
		//IsSubMessage
		private bool bSubMessageFlag;
	
	 //是否领取返利
	 public bool isReceive;
	
	 //总数量
	 public byte rewardCount;
	
	 //奖励信息
	 public List<Reward> rewardInfo;	
			
		public RES_OneYuanBuyInfo ()
		{
			// The list is created here so GetLength, Save and Load can use it without null checks.
			// Load appends to it rather than replacing it, so reading twice into one instance
			// keeps the entries from the first read.
			rewardInfo = new List<Reward> ();			
			this.bSubMessageFlag = false ;
		}
		
		/// <summary>
		/// Returns the class constant, the same value Save writes and Load checks.
		/// </summary>
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			// The 4-byte ID header counts only for a standalone message, matching the same branch
			// in Save and Load.
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			nSize += Serializer.GetBooleanLength (isReceive);
			nSize += Serializer.GetByteLength (rewardCount);
			// Sizes are summed over the list itself rather than over rewardCount, because Save
			// writes every list entry.
			for (int i = 0; i < rewardInfo.Count; ++i)
			{
				nSize += Serializer.GetMessageLength (rewardInfo[i]);
			}
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				// HostToNetworkOrder makes the ID big-endian whatever the host byte order, and
				// Load reverses it with NetworkToHostOrder.
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			Serializer.SaveBoolean (stream, isReceive);
			Serializer.SaveByte (stream, rewardCount);
			// Because rewardCount is a byte, one message can describe at most 255 entries.
			foreach (IMessage i in rewardInfo)
			{
				Serializer.SaveMessage (stream, i);
			}
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				// A mismatched ID means the stream holds another message type or is out of step.
				// The exception stops Load before any field of this object is changed.
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("RES_OneYuanBuyInfo.Load() - Invalid message identifier");
				}
			}
			
			isReceive = Serializer.LoadBoolean (stream);
			rewardCount = Serializer.LoadByte (stream);
			// Only rewardCount decides how many entries are read, so the sender's count must equal
			// the number of list entries. Each entry is read through the Reward's own Load,
			// the same layout SaveMessage writes.
			for (int i = 0; i < rewardCount; ++i)
			{
				Reward value = new Reward ();
				Serializer.LoadMessage (stream, value);
				rewardInfo.Add (value);
			}
		}
	
		/// <summary>
		/// Set this before GetLength, Save or Load. If the flag differs between a Save and the Load
		/// that reads it, every field moves by the 4 ID bytes.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		
		public override bool GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}
	/// <summary>
	/// The first payload field is a signed error code, and it decides whether Load reads the reward
	/// part.
	/// </summary>
	public sealed class RES_GetNoviceReward : IMessage
	{
		/// <summary>
		/// 10011 is one more than REQ_GetNoviceReward's 10010, the same request-to-response step as
		/// 10000 and 10001 in the novice info pair.
		/// </summary>
		public const int nMsgID = 10011;
		
		//IsSubMessage
		private bool bSubMessageFlag;
		
	 //错误号
	 public int error;
	
	 //总数量
	 public byte rewardCount;
	
	 //奖励信息
	 public List<Reward> rewardInfo;	
			
		public RES_GetNoviceReward ()
		{
			rewardInfo = new List<Reward> ();			
			this.bSubMessageFlag = false ;
		}
		
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			nSize += Serializer.GetIntLength (error);
			nSize += Serializer.GetByteLength (rewardCount);
			for (int i = 0; i < rewardInfo.Count; ++i)
			{
				nSize += Serializer.GetMessageLength (rewardInfo[i]);
			}
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			Serializer.SaveInt (stream, error);
			Serializer.SaveByte (stream, rewardCount);
			foreach (IMessage i in rewardInfo)
			{
				Serializer.SaveMessage (stream, i);
			}
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("RES_GetNoviceReward.Load() - Invalid message identifier");
				}
			}
			
			error = Serializer.LoadInt (stream);
			// With error 0, the count byte and the rewards follow. For any other value Load stops
			// after the error code, so rewardCount and rewardInfo keep what they held: 0 and an
			// empty list on a fresh instance.
			if (error==0)
			{
				rewardCount = Serializer.LoadByte (stream);
				for (int i = 0; i < rewardCount; ++i)
				{
					Reward value = new Reward ();
					Serializer.LoadMessage (stream, value);
					rewardInfo.Add (value);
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
	/// <summary>
	/// The ID header plus one long, with no list and no conditional fields.
	/// </summary>
	public sealed class REQ_GetNoviceReward : IMessage
	{
		public const int nMsgID = 10010;
		
		//IsSubMessage
		private bool bSubMessageFlag;
		
	 //userId
	 public long userNo;
			
		/// <summary>
		/// The flag starts false, so by default the object reads and writes the ID header.
		/// </summary>
		public REQ_GetNoviceReward ()
		{
			
			this.bSubMessageFlag = false ;
		}
		
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			// With RENVIVIA's 4-byte int and 8-byte hyper, a standalone message is 4 + 8 = 12 bytes,
			// and 8 as a sub-message.
			nSize += Serializer.GetLongLength (userNo);
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			Serializer.SaveLong (stream, userNo);
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("REQ_GetNoviceReward.Load() - Invalid message identifier");
				}
			}
			
			userNo = Serializer.LoadLong (stream);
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
	/// <summary>
	/// Same layout as RES_OneYuanBuyInfo (a bool, a count byte and Reward entries) under a
	/// different ID. Here Load reads the entries whatever the bool holds.
	/// </summary>
	public sealed class RES_NoviceRewardInfo : IMessage
	{
		public const int nMsgID = 10001;
		
		//IsSubMessage
		private bool bSubMessageFlag;
		
	 //领取状态
	 public bool isGet;
	
	 //总数量
	 public byte rewardCount;
	
	 //奖励信息
	 public List<Reward> rewardInfo;	
			
		public RES_NoviceRewardInfo ()
		{
			rewardInfo = new List<Reward> ();			
			this.bSubMessageFlag = false ;
		}
		
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			nSize += Serializer.GetBooleanLength (isGet);
			nSize += Serializer.GetByteLength (rewardCount);
			for (int i = 0; i < rewardInfo.Count; ++i)
			{
				nSize += Serializer.GetMessageLength (rewardInfo[i]);
			}
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			Serializer.SaveBoolean (stream, isGet);
			Serializer.SaveByte (stream, rewardCount);
			foreach (IMessage i in rewardInfo)
			{
				Serializer.SaveMessage (stream, i);
			}
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("RES_NoviceRewardInfo.Load() - Invalid message identifier");
				}
			}
			
			isGet = Serializer.LoadBoolean (stream);
			rewardCount = Serializer.LoadByte (stream);
			// The loop bound comes from the count byte just read. If that count is larger than the
			// number of entries sent, LoadMessage goes on reading the bytes that follow this
			// message in the stream.
			for (int i = 0; i < rewardCount; ++i)
			{
				Reward value = new Reward ();
				Serializer.LoadMessage (stream, value);
				rewardInfo.Add (value);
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
	/// <summary>
	/// Byte for byte the same layout as REQ_GetNoviceReward apart from the ID. When both are sent
	/// as sub-messages, nothing in the bytes tells them apart.
	/// </summary>
	public sealed class REQ_NoviceRewardInfo : IMessage
	{
		public const int nMsgID = 10000;
		
		//IsSubMessage
		private bool bSubMessageFlag;
		
	 //userId
	 public long userNo;
			
		public REQ_NoviceRewardInfo ()
		{
			
			this.bSubMessageFlag = false ;
		}
		
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			nSize += Serializer.GetLongLength (userNo);
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			Serializer.SaveLong (stream, userNo);
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("REQ_NoviceRewardInfo.Load() - Invalid message identifier");
				}
			}
			
			userNo = Serializer.LoadLong (stream);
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
	/// <summary>
	/// A UTF-8 string event ID followed by two signed ints. The string's size depends on its
	/// encoded bytes, so take GetLength only after reviewEventId is set.
	/// </summary>
	public sealed class RES_RequestStoreReview : IMessage
	{
		public const int nMsgID = 167425306;
		
		//IsSubMessage
		private bool bSubMessageFlag;
		
	 //eventID
	 public System.String reviewEventId;
	 //RewardType
	 public System.Int32 rewardType;
	 //奖励数量
	 public System.Int32 amount;	
			
		public RES_RequestStoreReview ()
		{
			
			this.bSubMessageFlag = false ;
		}
		
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			// The encoding name is passed on every call. GetLength, Save and Load must all name
			// the same one, or the measured size, the written bytes and the text read back can
			// disagree.
			nSize += Serializer.GetStringLength (reviewEventId, "utf-8");
			nSize += Serializer.GetIntLength (rewardType);
			nSize += Serializer.GetIntLength (amount);
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			// The string comes first, so the two ints after it start at an offset set by the
			// string's encoded length.
			Serializer.SaveString (stream, reviewEventId, "utf-8");
			Serializer.SaveInt (stream, rewardType);
			Serializer.SaveInt (stream, amount);
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("RES_RequestStoreReview.Load() - Invalid message identifier");
				}
			}
			
			reviewEventId = Serializer.LoadString (stream, "utf-8");
			rewardType = Serializer.LoadInt (stream);
			amount = Serializer.LoadInt (stream);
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
	/// <summary>
	/// Sends the user number, the event ID and a decline flag. The order is long, string, bool in
	/// all three methods.
	/// </summary>
	public sealed class REQ_StoreReviewFinishReward : IMessage
	{
		public const int nMsgID = 108826346;
		
		//IsSubMessage
		private bool bSubMessageFlag;
		
	 //userId
	 public System.Int64 userNo;
	 //eventID
	 public System.String reviewEventId;
	 //是否是点击不评论按钮
	 public System.Boolean isReviewDecline;	
			
		public REQ_StoreReviewFinishReward ()
		{
			
			this.bSubMessageFlag = false ;
		}
		
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			nSize += Serializer.GetLongLength (userNo);
			nSize += Serializer.GetStringLength (reviewEventId, "utf-8");
			nSize += Serializer.GetBooleanLength (isReviewDecline);
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			// The write order here is the contract that Load below follows field for field.
			Serializer.SaveLong (stream, userNo);
			Serializer.SaveString (stream, reviewEventId, "utf-8");
			Serializer.SaveBoolean (stream, isReviewDecline);
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("REQ_StoreReviewFinishReward.Load() - Invalid message identifier");
				}
			}
			
			userNo = Serializer.LoadLong (stream);
			reviewEventId = Serializer.LoadString (stream, "utf-8");
			isReviewDecline = Serializer.LoadBoolean (stream);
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
	/// <summary>
	/// All three fields are unsigned 32-bit, and GetLength, Save and Load all use the UInt
	/// variants. To change one field to signed, change all three methods together.
	/// RES_RequestStoreReview carries rewardType and amount as signed ints.
	/// </summary>
	public sealed class RES_StoreReviewFinishReward : IMessage
	{
		public const int nMsgID = 210965354;
		
		//IsSubMessage
		private bool bSubMessageFlag;
		
	 //返回结果 1 表示刷奖励成功
	 public System.UInt32 resultCode;
	 //RewardType
	 public System.UInt32 rewardType;
	 //奖励数量
	 public System.UInt32 amount;	
			
		public RES_StoreReviewFinishReward ()
		{
			
			this.bSubMessageFlag = false ;
		}
		
		public override int GetID ()
		{
			return nMsgID;
		}
	
		public override int GetLength ()
		{
			int nSize = 0;
			if (!this.bSubMessageFlag)
			{
				nSize += Serializer.GetIntLength (nMsgID);
			}
			
			nSize += Serializer.GetUIntLength (resultCode);
			nSize += Serializer.GetUIntLength (rewardType);
			nSize += Serializer.GetUIntLength (amount);
			
			return nSize;
		}
		
		public override void Save (BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write (IPAddress.HostToNetworkOrder (nMsgID));
			}
			
			// Each field goes through the UInt variant, so values from 0 up to uint.MaxValue fit
			// without a sign.
			Serializer.SaveUInt (stream, resultCode);
			Serializer.SaveUInt (stream, rewardType);
			Serializer.SaveUInt (stream, amount);
		}
				
		public override void Load (BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				int nMessageID = IPAddress.NetworkToHostOrder (stream.ReadInt32 ());
				if (nMessageID != nMsgID)
				{
					throw new RENVIVIAException ("RES_StoreReviewFinishReward.Load() - Invalid message identifier");
				}
			}
			
			resultCode = Serializer.LoadUInt (stream);
			rewardType = Serializer.LoadUInt (stream);
			amount = Serializer.LoadUInt (stream);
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
