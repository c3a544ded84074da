/*
 * Carries a single 64-bit userNo as request message 10120 and converts it to and from bytes. Save
 * writes the big-endian identifier unless the sub-message flag is set, and then the userNo. Load
 * mirrors that order and rejects a wrong identifier, and GetLength adds up the same parts. Each
 * method hands off to the XLua delegate in its static field when that field is non-null, and
 * otherwise runs its own body.
 */
using System;
using System.IO;
using System.Net;

using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

using UnityEngine;

using XLua;

public sealed class REQ_RecommendFriends : RENVIVIA.IMessage
{
    public const int nMsgID = 10120;
    bool bSubMessageFlag = false;
    public Int64 userNo;

    #region Hotfix
    static DelegateBridge _c__Hotfix0_ctor = null;
	public REQ_RecommendFriends()
	{
		this.bSubMessageFlag = false;
		// A delegate set for the constructor runs after the flag has been set to false, so it can
		// change the flag.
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
		return 10120;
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
			num += Serializer.GetIntLength(10120);
		}
		return num + Serializer.GetLongLength(this.userNo);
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
			stream.Write(IPAddress.HostToNetworkOrder(10120));
		}
		Serializer.SaveLong(stream, this.userNo);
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
		// ReadInt32 consumes four bytes whether or not they match. On a mismatch the exception
		// leaves userNo unchanged. When the flag is set, no check is made and the first bytes are
		// taken as userNo.
		if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10120)
		{
			throw new RENVIVIAException("REQ_RecommendFriends.Load() - Invalid message identifier");
		}
		this.userNo = Serializer.LoadLong(stream);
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
