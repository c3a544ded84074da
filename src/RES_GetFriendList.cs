/*
 * Handles response message 10041. It holds an int myRank, four 16-bit counters, a one-byte
 * lstCount and then a list of RES_GetFriendListData entries, each saved and loaded through
 * Serializer as a nested message. Save and GetLength walk the list itself, while Load reads
 * exactly lstCount entries, so lstCount must equal lst.Count when a message is sent. The optional
 * big-endian identifier follows bSubMessageFlag in all three methods. A method whose static field
 * holds an XLua delegate hands its call to that delegate instead of running its own body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class RES_GetFriendList : RENVIVIA.IMessage
{
    public const int nMsgID = 10041;
    bool bSubMessageFlag = false;
    //my rank
    public int myRank;
    //friend count
    public Int16 friendCount;
    //friend count limit
    public Int16 friendCountLimit;
    //max page
    public Int16 maxPage;
    public Int16 currPage;
    /// <summary>
    /// This is written as a single byte, so at most 255 entries can be announced. Load uses it, not
    /// the data that follows, to decide how many entries to read.
    /// </summary>
    public Byte lstCount;
    public List<RES_GetFriendListData> lst;

    #region Hotfix
    static DelegateBridge _c__Hotfix0_ctor = null;
	public RES_GetFriendList()
	{
		// Created here so that a new instance starts with an empty list, ready for a sender to
		// fill or for Load to append to.
		this.lst = new List<RES_GetFriendListData>();
		this.bSubMessageFlag = false;
		DelegateBridge hotfix = _c__Hotfix0_ctor;
		if (hotfix != null)
		{
			hotfix.__Gen_Delegate_Imp7(this);
		}
	}

	static DelegateBridge __Hotfix0_GetID = null;
	public override int GetID()
	{
		DelegateBridge hotfix = __Hotfix0_GetID;
		if (hotfix != null)
		{
			return hotfix.__Gen_Delegate_Imp8(this);
		}
		return 10041;
	}

	static DelegateBridge __Hotfix0_GetLength = null;
	public override int GetLength()
	{
		DelegateBridge hotfix = __Hotfix0_GetLength;
		if (hotfix != null)
		{
			return hotfix.__Gen_Delegate_Imp8(this);
		}
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(10041);
		}
		num += Serializer.GetIntLength(this.myRank) + Serializer.GetShortLength(this.friendCount) + Serializer.GetShortLength(this.friendCountLimit) + Serializer.GetShortLength(this.maxPage) + Serializer.GetShortLength(this.currPage) + Serializer.GetByteLength(this.lstCount);
		// Adds the size Serializer reports for each nested entry. With an empty list, only the
		// fixed fields and the optional header are counted.
		for (int i = 0; i < this.lst.Count; i++)
		{
			num += Serializer.GetMessageLength(this.lst[i]);
		}
		return num;
	}

	static DelegateBridge __Hotfix0_Save = null;
	public override void Save(BinaryWriter stream)
	{
		DelegateBridge hotfix = __Hotfix0_Save;
		if (hotfix != null)
		{
			hotfix.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(10041));
		}
		Serializer.SaveInt(stream, this.myRank);
		Serializer.SaveShort(stream, this.friendCount);
		Serializer.SaveShort(stream, this.friendCountLimit);
		Serializer.SaveShort(stream, this.maxPage);
		Serializer.SaveShort(stream, this.currPage);
		Serializer.SaveByte(stream, this.lstCount);
		foreach (RES_GetFriendListData current in this.lst)
		{
			Serializer.SaveMessage(stream, current);
		}
	}

	static DelegateBridge __Hotfix0_Load = null;
	public override void Load(BinaryReader stream)
	{
		DelegateBridge hotfix = __Hotfix0_Load;
		if (hotfix != null)
		{
			hotfix.__Gen_Delegate_Imp14(this, stream);
			return;
		}
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 10041)
			{
				throw new RENVIVIAException("RES_GetFriendList.Load() - Invalid message identifier");
			}
		}
		this.myRank = Serializer.LoadInt(stream);
		this.friendCount = Serializer.LoadShort(stream);
		this.friendCountLimit = Serializer.LoadShort(stream);
		this.maxPage = Serializer.LoadShort(stream);
		this.currPage = Serializer.LoadShort(stream);
		this.lstCount = Serializer.LoadByte(stream);
		// Entries are appended to lst without clearing it first, so loading twice into one
		// instance keeps the earlier entries. An lstCount of 0 reads none.
		for (int i = 0; i < this.lstCount; i++)
		{
			RES_GetFriendListData friendData = new RES_GetFriendListData();
			Serializer.LoadMessage(stream, friendData);
			this.lst.Add(friendData);
		}
	}

	static DelegateBridge __Hotfix0_SetSubMessageFlag = null;
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		DelegateBridge hotfix = __Hotfix0_SetSubMessageFlag;
		if (hotfix != null)
		{
			hotfix.__Gen_Delegate_Imp18(this, bSubMessageFlag);
			return;
		}
		this.bSubMessageFlag = bSubMessageFlag;
	}

	static DelegateBridge __Hotfix0_GetSubMessageFlag = null;
	public override bool GetSubMessageFlag()
	{
		DelegateBridge hotfix = __Hotfix0_GetSubMessageFlag;
		if (hotfix != null)
		{
			return hotfix.__Gen_Delegate_Imp6(this);
		}
		return this.bSubMessageFlag;
	}
	#endregion
}
