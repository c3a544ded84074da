/*
 * Serializes a request whose body is a single UTF-8 string, mid. The message ID comes first unless
 * the sub-message flag marks this object as nested inside another message. GetLength predicts the
 * byte count that Save writes, and Load reads the same layout back, so all three methods must keep
 * one field order.
 */
using System.IO;
using System.Net;

/// <summary>
/// REQ_V230_LobbyProfileDetailInfo
/// </summary>
public sealed class REQ_V230_LobbyProfileDetailInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 78915450;

	private bool bSubMessageFlag = false;

	public string mid;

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

		nLength += RENVIVIA.Translator.Serializer.GetStringLength(mid, "utf-8");
		return nLength;
	}

	/// <summary>
	/// 序列化消息对象到流
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		RENVIVIA.Translator.Serializer.SaveString(stream, mid, "utf-8");
	}

	/// <summary>
	/// 从流反序列化消息对象
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// NetworkToHostOrder undoes the HostToNetworkOrder applied in Save. A differing ID
			// throws before mid is read.
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgId != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_V230_LobbyProfileDetailInfo.Load() - Invalid message identifier");
		}

		mid = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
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
