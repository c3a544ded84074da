/*
 * Serializes a response of a boolean flag, heartSent, followed by a nested LOBBY_PROFILE_USER_INFO
 * message. Save writes the optional ID, the flag and then the nested message. Load reads them in
 * that order, and GetLength adds up their sizes.
 */
using System.IO;
using System.Net;

/// <summary>
/// RES_V230_LobbyProfileDetailInfo
/// </summary>
public sealed class RES_V230_LobbyProfileDetailInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 169708714;

	private bool bSubMessageFlag = false;

	public bool heartSent;

	/// <summary>
	/// This is created up front because Load fills this existing instance through LoadMessage
	/// instead of assigning a new one.
	/// </summary>
	public LOBBY_PROFILE_USER_INFO profileInfo = new LOBBY_PROFILE_USER_INFO();

	/// <summary>
	/// 返回消息的ID
	/// </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// 返回序列化所占用的字节数
	/// </summary>
	public override int GetLength() 
	{
		int nLength = 0;
		if (!bSubMessageFlag)
			nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);

		nLength += RENVIVIA.Translator.Serializer.GetBooleanLength(heartSent);
		nLength += RENVIVIA.Translator.Serializer.GetMessageLength(profileInfo);
		return nLength;
	}

	/// <summary>
	/// 序列化消息对象到流
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		RENVIVIA.Translator.Serializer.SaveBoolean(stream, heartSent);
		// The nested message goes last, after the boolean, and Load must read it from the same
		// position.
		RENVIVIA.Translator.Serializer.SaveMessage(stream, profileInfo);
	}

	/// <summary>
	/// 从流反序列化消息对象
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgId != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_V230_LobbyProfileDetailInfo.Load() - Invalid message identifier");
		}

		heartSent = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		// This fills the object already held in profileInfo, so any reference to it taken before
		// Load sees the loaded values.
		RENVIVIA.Translator.Serializer.LoadMessage(stream, profileInfo);
	}

	/// <summary>
	/// 设置子消息标志,
	/// 用以判断此对象是否是作为子消息
	/// 若是子消息则在消息对象序列化及反序列化时忽略写入和读取消息ID
	/// 默认情况下为False
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

}
