/*
 * Defines response message 10271 with the same layout as 10111: an error code and, only after a
 * zero code, a friendNo and a one-byte operateType. GetLength, Save and Load share the same error
 * check, so the counted size, the bytes written and the bytes read stay in step. bSubMessageFlag,
 * false on a new instance, decides whether the big-endian identifier is part of the payload. When
 * a method's static field holds an XLua delegate, that delegate runs in place of the method's
 * body.
 */
using System;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class RES_V220_AddFriend : RENVIVIA.IMessage
{
    public const int nMsgID = 10271;
    bool bSubMessageFlag = false;
    /// <summary>
    /// Any nonzero value makes the message end right after this field on the wire.
    /// </summary>
    public int error;
    //friend id
    public Int64 friendNo;
    /// <summary>
    /// 操作类型 0:添加   1:解除
    /// </summary>
    public Byte operateType;

    #region Hotfix
    static DelegateBridge _c__Hotfix0_ctor = null;
	public RES_V220_AddFriend()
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
		return 10271;
	}

	static DelegateBridge __Hotfix0_GetLength = null;
	/// <summary>
	/// Counts the optional header and error, and friendNo and operateType only with a zero error.
	/// </summary>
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
			num += Serializer.GetIntLength(10271);
		}
		num += Serializer.GetIntLength(this.error);
		if (this.error == 0)
		{
			num += Serializer.GetLongLength(this.friendNo) + Serializer.GetByteLength(this.operateType);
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
			stream.Write(IPAddress.HostToNetworkOrder(10271));
		}
		// friendNo and operateType follow only a zero error, as Load reads them.
		Serializer.SaveInt(stream, this.error);
		if (this.error == 0)
		{
			Serializer.SaveLong(stream, this.friendNo);
			Serializer.SaveByte(stream, this.operateType);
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
		// Reading the identifier consumes four bytes. A value other than 10271 throws and leaves
		// error and the other fields as they were.
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10271)
		{
			throw new RENVIVIAException("RES_V220_AddFriend.Load() - Invalid message identifier");
		}
		this.error = Serializer.LoadInt(stream);
		// On a nonzero code the method returns early, so friendNo and operateType are not read and
		// keep their previous values.
		if (this.error != 0)
		{
			return;
		}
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
		// Both sides must use the same value. A sender with the flag true omits the header, so a
		// reader with it false takes the error's bytes as the identifier and throws unless they
		// equal 10271.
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
