/*
 * Builds request message 10040, a 64-bit userNo and a 16-bit currPage, and reads it back. Save
 * writes an optional big-endian identifier and then the two fields. Load checks that identifier
 * and reads the fields in the same order, and GetLength adds up the same parts. All three depend
 * on bSubMessageFlag, which must be set the same way on both sides before Save or Load runs. When
 * an XLua delegate is set in a method's static field, it runs in place of that method's body.
 */
using System;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class REQ_GetFriendList : RENVIVIA.IMessage
{
    public const int nMsgID = 10040;
    bool bSubMessageFlag = false;
    public Int64 userNo;
    public Int16 currPage;

    #region Hotfix
    static DelegateBridge _c__Hotfix0_ctor = null;
	public REQ_GetFriendList()
	{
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
		return 10040;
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
			num += Serializer.GetIntLength(10040);
		}
		// Sums the optional header, one long and one short. It must stay in step with Save so that
		// the counted size equals the bytes written.
		return num + Serializer.GetLongLength(this.userNo) + Serializer.GetShortLength(this.currPage);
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
			stream.Write(IPAddress.HostToNetworkOrder(10040));
		}
		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveShort(stream, this.currPage);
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
		// With the flag false, four bytes are read and converted from big-endian. Any value other
		// than 10040 throws before the fields are read, so they keep their old values.
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10040)
		{
			throw new RENVIVIAException("REQ_GetFriendList.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);
		this.currPage = Serializer.LoadShort(stream);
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
