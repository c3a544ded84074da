/*
 * Encodes and decodes request message 10270, which has the same fields as the 10110 request:
 * userNo, friendNo and a one-byte operateType. Save emits an optional big-endian identifier and
 * then the three fields. Load checks the identifier and reads the fields back in that order, and
 * GetLength counts the same parts. The sub-message flag, false at construction, controls whether
 * all three include the identifier. Any method whose static DelegateBridge field holds an XLua
 * delegate runs that delegate instead of its body.
 */
using System;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class REQ_V220_AddFriend : RENVIVIA.IMessage
{
    public const int nMsgID = 10270;
    bool bSubMessageFlag = false;
    public Int64 userNo;
    public Int64 friendNo;
    /// <summary>
    /// 操作类型 0:添加   1:解除
    /// </summary>
    public Byte operateType;

    #region Hotfix
    static DelegateBridge _c__Hotfix0_ctor = null;
	public REQ_V220_AddFriend()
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
		return 10270;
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
			num += Serializer.GetIntLength(10270);
		}
		// With the flag false, the total is the header length plus two long lengths plus one byte
		// length, each taken from Serializer. With the flag true, the header term drops out.
		return num + Serializer.GetLongLength(this.userNo) + Serializer.GetLongLength(this.friendNo) + Serializer.GetByteLength(this.operateType);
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
			// HostToNetworkOrder puts the identifier into big-endian before BinaryWriter writes
			// its four bytes, which matches the NetworkToHostOrder call in Load.
			stream.Write(IPAddress.HostToNetworkOrder(10270));
		}
		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveLong(stream, this.friendNo);
		Serializer.SaveByte(stream, this.operateType);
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
		// The identifier is checked only when not nested. A mismatch throws RENVIVIAException and
		// leaves the fields unread.
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10270)
		{
			throw new RENVIVIAException("REQ_V220_AddFriend.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);
		this.friendNo = Serializer.LoadLong(stream);
		this.operateType = Serializer.LoadByte(stream);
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
		// Set this before calling GetLength, Save or Load. Changing it between GetLength and Save
		// makes the counted size differ from the bytes written.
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
