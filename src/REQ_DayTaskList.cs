/*
 * Builds the request message with id 10430, which carries a single userNo. GetLength, Save and
 * Load share one layout: first an optional 4-byte message id written big-endian, then userNo
 * through Serializer. The private sub-message flag decides whether that id header is present, so
 * the writing instance and the reading instance must hold the same flag value. The constructor and
 * each method first call their XLua hotfix bridge when one is installed. The methods then return
 * that bridge's result instead of running their own body.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_DayTaskList : IMessage
{
	#region MemberVariables
	public const int nMsgID = 10430;

	/// <summary>
	/// These are static XLua hotfix hooks, one per member. Each stays null unless something assigns
	/// it, and a non-null hook replaces the matching body below.
	/// </summary>
	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_GetID = null;
    private static XLua.DelegateBridge __Hotfix0_GetLength = null;
	private static XLua.DelegateBridge __Hotfix0_Save = null;
    private static XLua.DelegateBridge __Hotfix0_Load = null;
	private static XLua.DelegateBridge __Hotfix0_SetSubMessageFlag = null;
	private static XLua.DelegateBridge __Hotfix0_GetSubMessageFlag = null;

	/// <summary>
	/// When true, GetLength, Save and Load all skip the 4-byte id header.
	/// </summary>
	private bool bSubMessageFlag = false;
    public long userNo;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	public REQ_DayTaskList ()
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

		// This must mirror Save: it counts the id header only when the flag is false, then adds
		// userNo.
		int nSize = 0;
		if ( !bSubMessageFlag )
		{
            nSize += Serializer.GetIntLength(REQ_DayTaskList.nMsgID);
		}
        nSize += Serializer.GetLongLength(this.userNo);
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
            // HostToNetworkOrder writes the id big-endian on any machine, and Load reverses it
            // with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(REQ_DayTaskList.nMsgID));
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
			// A mismatched id throws RENVIVIAException before userNo is read, so the stream is left
			// just past the header.
			int nMsgId = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if (nMsgId != REQ_DayTaskList.nMsgID)
			{
                throw new RENVIVIAException("REQ_DayTaskList.Load() - Invalid message identifier");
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
