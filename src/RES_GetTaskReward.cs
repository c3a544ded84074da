/*
 * Builds a request and response pair for task rewards. The request (id 10410) sends userNo and a
 * one-byte taskRewardCount. The response (id 10411) carries a count-prefixed list of Reward
 * entries. Both use the same framing: an optional big-endian 4-byte id header controlled by the
 * sub-message flag, followed by the payload through Serializer. Load reads values in exactly the
 * order Save writes them, so reordering one side without the other breaks parsing. In each class,
 * an installed XLua hotfix bridge takes over a method in place of its own body.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_GetTaskReward : IMessage
{
	#region MemberVariables
	public const int nMsgID = 10410;

	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_GetID = null;
	private static XLua.DelegateBridge __Hotfix0_GetLength = null;
	private static XLua.DelegateBridge __Hotfix0_Save = null;
	private static XLua.DelegateBridge __Hotfix0_Load = null;
	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = null;
	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = null;

	private bool bSubMessageFlag = false;
	public long userNo;
	/// <summary>
	/// This takes one byte on the wire, so its range is 0 to 255.
	/// </summary>
	public byte taskRewardCount;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	public REQ_GetTaskReward ()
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
			// The header is counted only when the flag is false, matching the conditional write in
			// Save.
			nSize += Serializer.GetIntLength( REQ_GetTaskReward.nMsgID );
		}
		nSize += Serializer.GetLongLength( this.userNo );
		nSize += Serializer.GetByteLength( this.taskRewardCount );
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
			stream.Write( IPAddress.HostToNetworkOrder( REQ_GetTaskReward.nMsgID ) );
		}
		Serializer.SaveLong( stream, this.userNo );
		Serializer.SaveByte( stream, this.taskRewardCount );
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
			// The id is read big-endian and compared before any field is read. A stream holding a
			// different message therefore throws RENVIVIAException and leaves userNo and
			// taskRewardCount untouched.
			int nMsgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if ( nMsgId != REQ_GetTaskReward.nMsgID )
			{
				throw new RENVIVIAException( "REQ_GetTaskReward.Load() - Invalid message identifier" );
			}
		}
		this.userNo = Serializer.LoadLong( stream );
		this.taskRewardCount = Serializer.LoadByte( stream );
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

public sealed class RES_GetTaskReward : IMessage
{
	#region MemberVariables
	public const int nMsgID = 10411;

	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_GetID = null;
	private static XLua.DelegateBridge __Hotfix0_GetLength = null;
	private static XLua.DelegateBridge __Hotfix0_Save = null;
	private static XLua.DelegateBridge __Hotfix0_Load = null;
	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = null;
	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = null;

	private bool bSubMessageFlag = false;
	public int error;
	/// <summary>
	/// Save writes lstCount as the length prefix, separately from packsDatalst.Count, and Load
	/// trusts it to know how many entries follow. It must equal the list size for a saved stream to
	/// read back correctly. As a byte, it can express at most 255 entries.
	/// </summary>
	public byte lstCount;
	public List<Reward> packsDatalst;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	public RES_GetTaskReward ()
	{
		#region Protect
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
		}
		#endregion

		// This line runs even when the ctor hook is installed, because the hook call does not
		// return early. The list therefore always exists before Load appends to it.
		packsDatalst = new List<Reward>();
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
			nSize += Serializer.GetIntLength( RES_GetTaskReward.nMsgID );
		}
		// The size is the count byte plus each entry's own message length. It walks the actual
		// list rather than lstCount.
		nSize += Serializer.GetByteLength( this.lstCount );
		for ( int i = 0; i < packsDatalst.Count; i++ )
		{
			nSize += Serializer.GetMessageLength( packsDatalst[i] );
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
			stream.Write( IPAddress.HostToNetworkOrder( RES_GetTaskReward.nMsgID ) );
		}
		Serializer.SaveByte( stream, this.lstCount );
		// Entries follow the count byte directly, in list order, each written through SaveMessage.
		foreach ( IMessage msg in packsDatalst )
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
			int nMsgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if ( nMsgId != RES_GetTaskReward.nMsgID )
			{
				throw new RENVIVIAException( "RES_GetTaskReward.Load() - Invalid message identifier" );
			}
		}
		// Example: a count byte of 2 makes the loop read two pairs of UInts, rewardType then
		// rewardAmount, into two new Reward objects.
		this.lstCount = Serializer.LoadByte( stream );
		for ( int i = 0; i < this.lstCount; i++ )
		{
			Reward item = new Reward()
			{ 
				rewardType = (CommonRewardType)Serializer.LoadUInt( stream ),
				rewardAmount = Serializer.LoadUInt( stream ),
			};
			// Entries are appended to whatever packsDatalst already holds, so loading twice into
			// one instance leaves both sets in the list.
			this.packsDatalst.Add( item );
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
