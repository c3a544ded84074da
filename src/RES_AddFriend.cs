/*
 * Represents response message 10111: an error code, followed by a friendNo and an operateType only
 * when the code is zero. GetLength, Save and Load all branch on error in the same way, so a
 * nonzero code shrinks the payload to the optional identifier and the code. The sub-message flag
 * removes the identifier from all three methods. Each method gives way to the XLua delegate in its
 * static field when one is set.
 */
using System;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class RES_AddFriend : RENVIVIA.IMessage
{
    public const int nMsgID = 10111;
    bool bSubMessageFlag = false;
    /// <summary>
    /// A value of zero makes the other two fields follow on the wire. Any other value is sent or
    /// received alone.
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
	public RES_AddFriend()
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
		return 10111;
	}

	static DelegateBridge __Hotfix0_GetLength = null;
	/// <summary>
	/// The length counts friendNo and operateType only with a zero error, as Save writes and Load
	/// reads them.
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
			num += Serializer.GetIntLength(10111);
		}
		num += Serializer.GetIntLength(this.error);
		// For example, error 3 with the flag false counts only the header and the error, while
		// error 0 also adds the long and the byte.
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
			stream.Write(IPAddress.HostToNetworkOrder(10111));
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
		// The identifier is read and checked only when the flag is false. A mismatch throws before
		// error is read.
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10111)
		{
			throw new RENVIVIAException("RES_AddFriend.Load() - Invalid message identifier");
		}
		this.error = Serializer.LoadInt(stream);
		// With a nonzero error the method returns early, so friendNo and operateType keep whatever
		// they held before, which is zero on a new instance.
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
