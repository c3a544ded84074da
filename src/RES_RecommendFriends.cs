/*
 * Serializes response message 10121: a one-byte lstCount followed by that many
 * RES_RecommonedFriendData entries, each written and read by Serializer as a nested message.
 * GetLength and Save go over lst itself, whereas Load relies on lstCount to know how many entries
 * follow, so the two must agree when a message is sent. Whether the big-endian identifier comes
 * before the payload depends on bSubMessageFlag. A method whose static field holds an XLua
 * delegate passes its call to that delegate.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class RES_RecommendFriends : RENVIVIA.IMessage
{
    public const int nMsgID = 10121;
    bool bSubMessageFlag = false;
    /// <summary>
    /// This is sent as one byte and is not derived from lst, so whoever fills lst also sets it, and
    /// it caps the count at 255.
    /// </summary>
    public byte lstCount;
    public List<RES_RecommonedFriendData> lst;

    #region Hotfix
    static DelegateBridge _c__Hotfix0_ctor = null;
	public RES_RecommendFriends()
	{
		this.lst = new List<RES_RecommonedFriendData>();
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
		return 10121;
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
			num += Serializer.GetIntLength(10121);
		}
		// For example, with the flag false and two entries, the total is the header length, plus
		// one byte length, plus the two entry lengths Serializer reports.
		num += Serializer.GetByteLength(this.lstCount);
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
			stream.Write(IPAddress.HostToNetworkOrder(10121));
		}
		Serializer.SaveByte(stream, this.lstCount);
		foreach (RES_RecommonedFriendData current in this.lst)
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
			if (num != 10121)
			{
				throw new RENVIVIAException("RES_RecommendFriends.Load() - Invalid message identifier");
			}
		}
		this.lstCount = Serializer.LoadByte(stream);
		// Each entry gets a new object that Serializer.LoadMessage fills before it is added.
		// Because lst is not cleared, entries from an earlier Load stay in front.
		for (int i = 0; i < this.lstCount; i++)
		{
			RES_RecommonedFriendData friendData = new RES_RecommonedFriendData();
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
