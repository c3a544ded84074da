/*
 * Builds a request that carries nothing but its message ID. Save writes the ID, GetLength counts
 * it, and Load reads it back and checks it. All three skip the ID when the sub-message flag is
 * set, so both ends must set the flag the same way before calling Save or Load.
 */
using System.IO;
using System.Net;

/// <summary>
/// REQ_RivalNPCRanking
/// </summary>
public sealed class REQ_RivalNPCRanking : RENVIVIA.IMessage
{
	public const int nMsgID = 181811546;

	private bool bSubMessageFlag = false;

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

		return nLength;
	}

	/// <summary>
	/// 序列化消息对象到流
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

	}

	/// <summary>
	/// 从流反序列化消息对象
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws, and by then its four bytes have already been consumed from
			// the stream.
			if(nMsgId != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_RivalNPCRanking.Load() - Invalid message identifier");
		}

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
