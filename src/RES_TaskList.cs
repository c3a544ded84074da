/*
 * Builds the task list exchange. The request (id 10400) sends a userNo. The response (id 10401)
 * returns three count-prefixed sections, for tasks, rewards and box rewards, with a lastboxReward
 * flag between the last two. Each task entry is a RES_TaskListData (id 10402), but
 * RES_TaskList.Load decodes those entries inline rather than calling their Load, so its inline
 * reads must match RES_TaskListData's field order exactly. All three classes use an optional
 * big-endian 4-byte id controlled by the sub-message flag, then fields through Serializer. An
 * installed XLua hotfix bridge replaces any method body.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_TaskList : IMessage
{
	#region MemberVariables
	public const int nMsgID = 10400;

	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_GetID = null;
	private static XLua.DelegateBridge __Hotfix0_GetLength = null;
	private static XLua.DelegateBridge __Hotfix0_Save = null;
	private static XLua.DelegateBridge __Hotfix0_Load = null;
	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = null;
	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = null;

	private bool bSubMessageFlag = false;
	public long userNo;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	public REQ_TaskList ()
	{
		#region Protect
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
		}
		#endregion
	}

	public override int GetID()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetID;
		if (fd != null)
		{
			return  fd.__Gen_Delegate_Imp8 (this);
		}
		#endregion

		return nMsgID;
	}

	public override int GetLength()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetLength;
		if (fd != null)
		{
			return  fd.__Gen_Delegate_Imp8 (this);
		}
		#endregion

		int nSize = 0;
		if ( !bSubMessageFlag )
		{
			nSize += Serializer.GetIntLength( REQ_TaskList.nMsgID );
		}
		// After the optional header, GetLength, Save and Load all handle only userNo.
		nSize += Serializer.GetLongLength( this.userNo );
		return nSize;
	}
	public override void Save( BinaryWriter stream )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Save;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp14 (this, stream);
			return;
		}
		#endregion

		if ( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( REQ_TaskList.nMsgID ) );
		}
		Serializer.SaveLong( stream, this.userNo );
		return;
	}
	public override void Load( BinaryReader stream )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Load;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp14 (this, stream);
			return;
		}
		#endregion

		if ( !bSubMessageFlag )
		{
			// Reads the header and throws RENVIVIAException if it belongs to another message, before
			// any field is read.
			int nMsgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if ( nMsgId != REQ_TaskList.nMsgID )
			{
				throw new RENVIVIAException( "REQ_TaskList.Load() - Invalid message identifier" );
			}
		}
		this.userNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_SetSubMessageFlag;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp18 (this, bSubMessageFlag);
			return;
		}
		#endregion

		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetSubMessageFlag;
		if (fd != null)
		{
			return fd.__Gen_Delegate_Imp6 (this);
		}
		#endregion

		return bSubMessageFlag;
	}
	#endregion
}

public sealed class RES_TaskList : IMessage
{
	#region MemberVariables
	public const int nMsgID = 10401;

	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_GetID = null;
	private static XLua.DelegateBridge __Hotfix0_GetLength = null;
	private static XLua.DelegateBridge __Hotfix0_Save = null;
	private static XLua.DelegateBridge __Hotfix0_Load = null;
	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = null;
	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = null;

	private bool bSubMessageFlag = false;
	/// <summary>
	/// Each count byte is the length prefix for the list that follows it and must equal that list's
	/// size. Load loops on the byte, while GetLength and Save walk the lists themselves. Being a
	/// byte, each prefix limits its section to 255 entries.
	/// </summary>
	public byte taskCount;
	public List<RES_TaskListData> taskDatalst;
	public byte rewardCount;
	public List<Reward> rewardDataLst;
	public bool lastboxReward;
	public byte boxCount;
	public List<Reward> boxDataLst;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	public RES_TaskList ()
	{
		#region Protect
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
		}
		#endregion

		// These lists are created after the hotfix hook is called, so all three exist before any
		// Load appends to them.
		taskDatalst = new List<RES_TaskListData>();
		rewardDataLst = new List<Reward>();
		boxDataLst = new List<Reward>();
	}

	public override int GetID()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetID;
		if (fd != null)
		{
			return  fd.__Gen_Delegate_Imp8 (this);
		}
		#endregion

		return nMsgID;
	}

	public override int GetLength()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetLength;
		if (fd != null)
		{
			return  fd.__Gen_Delegate_Imp8 (this);
		}
		#endregion

		int nSize = 0;
		if ( !bSubMessageFlag )
		{
			nSize += Serializer.GetIntLength( RES_TaskList.nMsgID );
		}
		nSize += Serializer.GetByteLength( this.taskCount );
		for ( int i = 0; i < taskDatalst.Count; i++ )
		{
			nSize += Serializer.GetMessageLength( taskDatalst[i] );
		}
		nSize += Serializer.GetByteLength( this.rewardCount );
		// In this section, each Reward is wrapped by a UInt before it and a Boolean after it,
		// matching the count and isReward values Save writes around the message.
		for ( int i = 0; i < rewardDataLst.Count; i++ )
		{
			nSize += Serializer.GetUIntLength( rewardDataLst[i].count );
			nSize += Serializer.GetMessageLength( rewardDataLst[i] );
			nSize += Serializer.GetBooleanLength( rewardDataLst[i].isReward );
		}
		nSize += Serializer.GetBooleanLength( this.lastboxReward );
		// The box section starts right after lastboxReward, with its own count byte.
		nSize += Serializer.GetByteLength( this.boxCount );
		for ( int i = 0; i < boxDataLst.Count; i++ )
		{
			nSize += Serializer.GetMessageLength( boxDataLst[i] );
		}
		return nSize;
	}
	public override void Save( BinaryWriter stream )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Save;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp14 (this, stream);
			return;
		}
		#endregion

		if ( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( RES_TaskList.nMsgID ) );
		}
		Serializer.SaveByte( stream, this.taskCount );
		foreach ( IMessage msg in taskDatalst )
		{
			Serializer.SaveMessage( stream, msg );
		}
		Serializer.SaveByte( stream, this.rewardCount );
		// Reward entries here carry count before and isReward after the Reward's own data. In the
		// box section below, only the Reward itself is written.
		foreach ( Reward msg in rewardDataLst )
		{
			Serializer.SaveUInt( stream, msg.count );
			Serializer.SaveMessage( stream, msg );
			Serializer.SaveBoolean( stream, msg.isReward );
		}
		// lastboxReward sits between the reward section and the box section, and Load reads it at
		// the same point.
		Serializer.SaveBoolean( stream, this.lastboxReward );
		Serializer.SaveByte( stream, this.boxCount );
		foreach ( IMessage msg in boxDataLst )
		{
			Serializer.SaveMessage( stream, msg );
		}
		return;
	}
	public override void Load( BinaryReader stream )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Load;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp14 (this, stream);
			return;
		}
		#endregion

		if ( !bSubMessageFlag )
		{
			// A mismatched id throws before any section is read, leaving all three lists
			// unchanged.
			int nMsgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if ( nMsgId != RES_TaskList.nMsgID )
			{
				throw new RENVIVIAException( "RES_TaskList.Load() - Invalid message identifier" );
			}
		}
		// Example: a taskCount byte of 2 makes the loop build two RES_TaskListData objects. Each
		// is read as id, name, type, desc, isFinish, finishCount and finishTotal.
		this.taskCount = Serializer.LoadByte( stream );
		for ( int i = 0; i < this.taskCount; i++ )
		{
			// Object initializer members are evaluated in textual order, so this list fixes the
			// read order. It must match RES_TaskListData.Save field for field. The two strings are
			// decoded as UTF-8.
			RES_TaskListData item = new RES_TaskListData()
			{ 
				id = Serializer.LoadInt( stream ),
				name = Serializer.LoadString( stream ,"utf-8"),
				type = Serializer.LoadByte( stream ),
				desc = Serializer.LoadString( stream ,"utf-8"),
				isFinish = Serializer.LoadBoolean( stream ),
				finishCount = Serializer.LoadInt( stream ),
				finishTotal = Serializer.LoadInt( stream ),
			};
			this.taskDatalst.Add( item );
		}
		this.rewardCount = Serializer.LoadByte( stream );
		// Each iteration makes four reads: count, rewardType, rewardAmount, isReward.
		for ( int i = 0; i < this.rewardCount; i++ )
		{
			Reward item = new Reward()
			{ 
				count = Serializer.LoadUInt( stream ),
				rewardType = (CommonRewardType)Serializer.LoadUInt( stream ),
				rewardAmount = Serializer.LoadUInt( stream ),
				isReward = Serializer.LoadBoolean( stream ),
			};
			this.rewardDataLst.Add( item );
		}
		this.lastboxReward = Serializer.LoadBoolean( stream );
		this.boxCount = Serializer.LoadByte( stream );
		// Box entries carry only rewardType and rewardAmount, so each iteration makes two reads.
		for ( int i = 0; i < this.boxCount; i++ )
		{
			Reward item = new Reward()
			{ 
				rewardType = (CommonRewardType)Serializer.LoadUInt( stream ),
				rewardAmount = Serializer.LoadUInt( stream ),
			};
			// Like the other two sections, box entries are appended to whatever the list already
			// holds.
			this.boxDataLst.Add( item );
		}
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_SetSubMessageFlag;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp18 (this, bSubMessageFlag);
			return;
		}
		#endregion

		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetSubMessageFlag;
		if (fd != null)
		{
			return fd.__Gen_Delegate_Imp6 (this);
		}
		#endregion

		return bSubMessageFlag;
	}
	#endregion
}
public sealed class RES_TaskListData : IMessage
{
	#region MemberVariables
	/// <summary>
	/// The id header applies only when this class saves or loads itself with the flag false.
	/// RES_TaskList.Load reads task entries with no header at all.
	/// </summary>
	public const int nMsgID = 10402;

	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_GetID = null;
	private static XLua.DelegateBridge __Hotfix0_GetLength = null;
	private static XLua.DelegateBridge __Hotfix0_Save = null;
	private static XLua.DelegateBridge __Hotfix0_Load = null;
	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = null;
	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = null;

	private bool bSubMessageFlag = false;
	public int id;
	public string name;
	public byte type;
	public string desc;
	public bool isFinish;
	public int finishCount;
	public int finishTotal;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	public RES_TaskListData ()
	{
		#region Protect
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
		}
		#endregion
	}

	public override int GetID()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetID;
		if (fd != null)
		{
			return  fd.__Gen_Delegate_Imp8 (this);
		}
		#endregion

		return nMsgID;
	}

	public override int GetLength()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetLength;
		if (fd != null)
		{
			return  fd.__Gen_Delegate_Imp8 (this);
		}
		#endregion

		int nSize = 0;
		if ( !bSubMessageFlag )
		{
			nSize += Serializer.GetIntLength( RES_TaskListData.nMsgID );
		}
		nSize += Serializer.GetIntLength( this.id );
		// Strings are measured as UTF-8, so their size depends on content. A character outside
		// ASCII takes more than one byte.
		nSize += Serializer.GetStringLength( this.name, "utf-8" );
		nSize += Serializer.GetByteLength( this.type );
		nSize += Serializer.GetStringLength( this.desc, "utf-8" );
		nSize += Serializer.GetBooleanLength( this.isFinish );
		nSize += Serializer.GetIntLength( this.finishCount );
		nSize += Serializer.GetIntLength( this.finishTotal );
		return nSize;
	}
	public override void Save( BinaryWriter stream )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Save;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp14 (this, stream);
			return;
		}
		#endregion

		if ( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( RES_TaskListData.nMsgID ) );
		}
		// This field order is the wire order, and RES_TaskList.Load duplicates it in its inline
		// decoding, so the two must be changed together.
		Serializer.SaveInt( stream, this.id );
		Serializer.SaveString( stream, this.name, "utf-8" );
		Serializer.SaveByte( stream, this.type );
		Serializer.SaveString( stream, this.desc, "utf-8" );
		Serializer.SaveBoolean( stream, this.isFinish );
		Serializer.SaveInt( stream, this.finishCount );
		Serializer.SaveInt( stream, this.finishTotal );
		return;
	}
	public override void Load( BinaryReader stream )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Load;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp14 (this, stream);
			return;
		}
		#endregion

		if ( !bSubMessageFlag )
		{
			int nMsgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if ( nMsgId != RES_TaskListData.nMsgID )
			{
				throw new RENVIVIAException( "RES_TaskListData.Load() - Invalid message identifier" );
			}
		}
		// The reads mirror Save field for field.
		this.id = Serializer.LoadInt( stream );
		this.name = Serializer.LoadString( stream, "utf-8" );
		this.type = Serializer.LoadByte( stream );
		this.desc = Serializer.LoadString( stream, "utf-8" );
		this.isFinish = Serializer.LoadBoolean( stream );
		this.finishCount = Serializer.LoadInt( stream );
		this.finishTotal = Serializer.LoadInt( stream );
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_SetSubMessageFlag;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp18 (this, bSubMessageFlag);
			return;
		}
		#endregion

		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_GetSubMessageFlag;
		if (fd != null)
		{
			return fd.__Gen_Delegate_Imp6 (this);
		}
		#endregion

		return bSubMessageFlag;
	}
	#endregion
}
