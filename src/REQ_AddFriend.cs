/*
 * Builds request message 10110, which holds two 64-bit numbers, userNo and friendNo, and a
 * one-byte operateType, and converts it to bytes and back. Save writes an optional big-endian
 * identifier and then the three fields. Load checks that identifier and reads the fields in the
 * same order, and GetLength adds up the same parts. The sub-message flag decides whether the
 * identifier is present, so the writer and the reader of one payload must agree on it. Each method
 * first passes its call to the XLua delegate in its static DelegateBridge field, if one is set,
 * and then skips its own body.
 */
using System;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class REQ_AddFriend : RENVIVIA.IMessage
{
    /// <summary>
    /// The methods below use the literal 10110 rather than this constant, so a new identifier has
    /// to be changed in each of those places.
    /// </summary>
    public const int nMsgID = 10110;
    /// <summary>
    /// When true, GetLength, Save and Load all leave out the identifier header. It starts false, so
    /// a new message carries the header until SetSubMessageFlag(true) is called.
    /// </summary>
    bool bSubMessageFlag = false;
    public Int64 userNo;
    public Int64 friendNo;
    /// <summary>
    /// 操作类型 0:添加   1:解除
    /// </summary>
    public Byte operateType;

    #region Hotfix
    static DelegateBridge _c__Hotfix0_ctor = null;
	public REQ_AddFriend()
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
		return 10110;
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
			num += Serializer.GetIntLength(10110);
		}
		// The terms follow the order in which Save writes the fields. A field added to Save must
		// be added here too, or the counted size no longer equals the bytes written.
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
			stream.Write(IPAddress.HostToNetworkOrder(10110));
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
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10110)
		{
			throw new RENVIVIAException("REQ_AddFriend.Load() - Invalid message identifier");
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
