using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

[GameNetwork.RES]
/// <summary>
/// V2.30 伙伴血统
/// </summary>
[XLua.Hotfix]
public sealed class RES_V230_MinimonPossibilityInfo : IMessage
{
	/// <summary>
	/// 消息ID
	/// </summary>
	public const int nMsgID = 50065530;

	/// <summary>
	/// 子消息标记
	/// </summary>
	private bool bSubMessageFlag;

	/// <summary>
	/// 可能性信息
	/// </summary>
	public Dictionary<int, bool> mapPossibility;

	///  <summary>
	///  构造函数，用于初始化消息对象
	///  </summary>
	public RES_V230_MinimonPossibilityInfo()
	{
		mapPossibility = new Dictionary<int, bool>();

		bSubMessageFlag = false;
	}

	///  <summary>
	///  获取消息ID
	///  </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	///  <summary>
	///  获取消息字节长度
	///  </summary>
	///  <returns>以字节为单位的消息整体长度</returns>
	public override int GetLength()
	{
		int nLength = 0;

		// 判断是否主消息标记（主消息要计算ID）
		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// The count field is always four bytes, so an empty map still adds 4 to the length.
		nLength += sizeof(int);   // 数组长度字段
		foreach (KeyValuePair<int, bool> it in mapPossibility)
		{
			// Each entry costs the key length plus the boolean length, in the same key-then-value
			// order Save writes.
			nLength += Serializer.GetIntLength(it.Key);
			nLength += Serializer.GetBooleanLength(it.Value);
		}

		// 返回长度计算结果
		return nLength;
	}

	///  <summary>
	///  保存一个消息包
	///  </summary>
	///  <param name="stream">包数据流</param>
	public override void Save(BinaryWriter stream)
	{
		// 判断是否主消息标记（主消息要写入ID）
		if (bSubMessageFlag == false)
		{
			// 写入消息ID
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// 写入数组长度字段（VECTOR1）
		stream.Write(IPAddress.HostToNetworkOrder(mapPossibility.Count));
		// 以循环的方式写入可能性信息（VECTOR1）
		foreach (KeyValuePair<int, bool> it in mapPossibility)
		{
			// Entries are written in dictionary enumeration order, which Load does not depend on
			// because it rebuilds by key.
			Serializer.SaveInt(stream, it.Key);
			Serializer.SaveBoolean(stream, it.Value);
		}
	}

	///  <summary>
	///  载入一个消息包
	///  </summary>
	///  <param name="stream">包数据流</param>
	public override void Load(BinaryReader stream)
	{
		// 判断是否主消息标记（主消息要验证ID）
		if (bSubMessageFlag == false)
		{
			// 读取消息ID并判断是否匹配
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws before the map is cleared, so the previous contents survive a
			// rejected packet.
			if (nMessageID != nMsgID)
			{
				// 消息ID校验不通过
				throw new RENVIVIAException(
					"RES_V230_MinimonPossibilityInfo.Load() - Invalid message identifier");
			}
		}

		// 读取数组长度字段（VECTOR1）
		mapPossibility.Clear();
		// The count is read as a signed int; zero or a negative value leaves the map empty, since
		// the loop body never runs.
		int count1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// 以循环的方式读取可能性信息（VECTOR1）
		for (int i1 = 0; i1 < count1; i1++)
		{
			int key = Serializer.LoadInt(stream);
			bool value = Serializer.LoadBoolean(stream);
			// Add throws on a repeated key, so a payload carrying the same key twice fails the
			// whole load.
			mapPossibility.Add(key, value);
		}
	}

	///  <summary>
	///  设置子消息标记（该方法仅供XDR协议包自动生成程序使用）
	///  </summary>
	///  <param name="bSubMessageFlag">子消息标记值</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	///  <summary>
	///  获取子消息标记（该方法仅供XDR协议包自动生成程序使用）
	///  </summary>
	///  <returns>子消息标记值</returns>
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}

[GameNetwork.REQ]
/// <summary>
/// V2.30 伙伴血统
/// </summary>
[XLua.Hotfix]
public sealed class REQ_V230_MinimonPossibilityInfo : IMessage
{
	/// <summary>
	/// 消息ID
	/// </summary>
	public const int nMsgID = 104115626;

	/// <summary>
	/// 子消息标记
	/// </summary>
	private bool bSubMessageFlag;

	///  <summary>
	///  构造函数，用于初始化消息对象
	///  </summary>
	public REQ_V230_MinimonPossibilityInfo()
	{
		// This request carries no body; as a main message its whole length is the ID alone.
		bSubMessageFlag = false;
	}

	///  <summary>
	///  获取消息ID
	///  </summary>
	public override int GetID()
	{
		return nMsgID;
	}

	///  <summary>
	///  获取消息字节长度
	///  </summary>
	///  <returns>以字节为单位的消息整体长度</returns>
	public override int GetLength()
	{
		int nLength = 0;

		// 判断是否主消息标记（主消息要计算ID）
		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// 返回长度计算结果
		return nLength;
	}

	///  <summary>
	///  保存一个消息包
	///  </summary>
	///  <param name="stream">包数据流</param>
	public override void Save(BinaryWriter stream)
	{
		// 判断是否主消息标记（主消息要写入ID）
		if (bSubMessageFlag == false)
		{
			// 写入消息ID
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	///  <summary>
	///  载入一个消息包
	///  </summary>
	///  <param name="stream">包数据流</param>
	public override void Load(BinaryReader stream)
	{
		// 判断是否主消息标记（主消息要验证ID）
		if (bSubMessageFlag == false)
		{
			// 读取消息ID并判断是否匹配
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Only the ID is checked; nothing follows it in the stream for this message.
			if (nMessageID != nMsgID)
			{
				// 消息ID校验不通过
				throw new RENVIVIAException(
					"REQ_V230_MinimonPossibilityInfo.Load() - Invalid message identifier");
			}
		}

	}

	///  <summary>
	///  设置子消息标记（该方法仅供XDR协议包自动生成程序使用）
	///  </summary>
	///  <param name="bSubMessageFlag">子消息标记值</param>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	///  <summary>
	///  获取子消息标记（该方法仅供XDR协议包自动生成程序使用）
	///  </summary>
	///  <returns>子消息标记值</returns>
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}
