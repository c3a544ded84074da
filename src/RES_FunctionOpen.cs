/*
 * Serializes a response holding one integer, funcID, behind an optional message ID. Save writes
 * the ID and then funcID, and Load checks the ID and then reads funcID. GetLength adds up the same
 * two parts, leaving out the ID when the sub-message flag is set.
 */
using System.IO;
using System.Net;

/// <summary>
/// RES_FunctionOpen
/// </summary>
public sealed class RES_FunctionOpen : RENVIVIA.IMessage
{
	public const int nMsgID = 10741;

	private bool bSubMessageFlag = false;

	/// <summary>
	/// This field is written with SaveInt and read with LoadInt. Its encoding therefore comes from
	/// that pair of serializer calls, not from the HostToNetworkOrder applied to the ID.
	/// </summary>
	public int funcID;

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

		nLength += RENVIVIA.Translator.Serializer.GetIntLength(funcID);
		return nLength;
	}

	/// <summary>
	/// 序列化消息对象到流
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		RENVIVIA.Translator.Serializer.SaveInt(stream, funcID);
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
				throw new RENVIVIA.RENVIVIAException("RES_FunctionOpen.Load() - Invalid message identifier");
		}

		funcID = RENVIVIA.Translator.Serializer.LoadInt(stream);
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
