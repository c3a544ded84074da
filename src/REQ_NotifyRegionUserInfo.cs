/*
 * Defines binary request and response messages, each with a fixed numeric identifier and the same
 * IMessage contract. GetLength predicts the byte count, Save writes the fields, and Load reads
 * them back in the same order. The sub-message flag decides whether a four-byte identifier leads
 * the body. When the flag is false, Save writes the identifier big-endian, and Load reads and
 * checks it before any field, throwing RENVIVIAException on a mismatch. Save and Load of a type
 * handle fields in one fixed order, so the two must change together. RES_RegionUserInfoList nests
 * RegionUserInfoBean elements and hands each one its own length, save and load work.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Carries three UTF-8 strings on the wire. errCode is not part of the serialized form, so it keeps
/// whatever value is assigned locally, which is zero after construction.
/// </summary>
public sealed class RES_GetConnectedUrl_V236 : IMessage
{
	public const int nMsgID = 10701;
	/// <summary>
	/// False by default, so a standalone message carries its identifier. When true, the identifier
	/// is neither counted, written nor expected, so the body starts directly with the first field.
	/// </summary>
	private bool bSubMessageFlag;
    public string url;
    public string sharePoorUrl;
    public string luaVersion;
    public int errCode;
	public RES_GetConnectedUrl_V236()
	{
		this.bSubMessageFlag=false;
		this.errCode=0;
	}

	public override int GetID()
	{
		return RES_GetConnectedUrl_V236.nMsgID;
	}

	/// <summary>
	/// The result must equal the bytes Save writes. With the flag false, it is the identifier's int
	/// length plus each string's length as Serializer reports it for UTF-8.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(RES_GetConnectedUrl_V236.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.url, "utf-8");
		nLength += Serializer.GetStringLength(this.sharePoorUrl, "utf-8");
		nLength += Serializer.GetStringLength(this.luaVersion, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder swaps 10701 to big-endian on a little-endian host before
			// BinaryWriter emits it. This gives network byte order on the wire, which Load undoes
			// with NetworkToHostOrder.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(RES_GetConnectedUrl_V236.nMsgID));
		}

		Serializer.SaveString(stream, this.url, "utf-8");
		Serializer.SaveString(stream, this.sharePoorUrl, "utf-8");
		Serializer.SaveString(stream, this.luaVersion, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// If the four bytes do not match this type's identifier, the exception is thrown
			// before any field is assigned, so the fields keep their previous values.
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != RES_GetConnectedUrl_V236.nMsgID)
			{
				throw new RENVIVIAException("RES_GetConnectedUrl_V236.Load() - Invalid message identifier");
			}
		}

		// The strings are read in the exact order Save wrote them; swapping any two would hand
		// each field the other's text.
		this.url = Serializer.LoadString(stream, "utf-8");
		this.sharePoorUrl = Serializer.LoadString(stream, "utf-8");
		this.luaVersion = Serializer.LoadString(stream, "utf-8");
	}

	/// <summary>
	/// Must be set before GetLength, Save or Load, because all three consult it. If the writer and
	/// reader disagree, every later field is read four bytes off.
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

/// <summary>
/// Sends one UTF-8 string, game_uid, after the optional identifier.
/// </summary>
public sealed class REQ_RegionUserInfoList : IMessage
{
	public const int nMsgID = 11100;
	private bool bSubMessageFlag;
	public string game_uid;
	public REQ_RegionUserInfoList()
	{
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return REQ_RegionUserInfoList.nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(REQ_RegionUserInfoList.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.game_uid, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(REQ_RegionUserInfoList.nMsgID));
		}

		Serializer.SaveString(stream, this.game_uid, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != REQ_RegionUserInfoList.nMsgID)
			{
				throw new RENVIVIAException("REQ_RegionUserInfoList.Load() - Invalid message identifier");
			}
		}

		this.game_uid = Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// Carries a one-byte element count followed by that many RegionUserInfoBean records, each
/// serialized by the bean itself.
/// </summary>
public sealed class RES_RegionUserInfoList : IMessage
{
	public const int nMsgID = 11101;
	private bool bSubMessageFlag;
	/// <summary>
	/// Filled by Load from the stream. GetLength counts one byte for it no matter what it holds,
	/// since a byte is always one byte.
	/// </summary>
	public byte listCount;
	public List<RegionUserInfoBean> userList;
	public RES_RegionUserInfoList()
	{
		this.userList=new List<RegionUserInfoBean>();
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return RES_RegionUserInfoList.nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(RES_RegionUserInfoList.nMsgID);
		}

		// Adds one byte for the count plus every element's own length. For example, with the flag
		// false and an empty list, the total is the identifier's int length plus one byte.
		nLength += Serializer.GetByteLength(this.listCount);
		// The loop below would add nothing for an empty list anyway. The guard only skips entering
		// it.
		if(this.userList.Count> 0)
		{
			for (int i = 0; i < this.userList.Count; ++i)
			{
				nLength += userList[i].GetLength();
			}
		}
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(RES_RegionUserInfoList.nMsgID));
		}

		// The count comes from userList.Count, not listCount. The cast keeps only the low eight
		// bits, so three elements write the byte 3.
		Serializer.SaveByte(stream, (byte)this.userList.Count);
		for (int i = 0; i < this.userList.Count; ++i)
		{
			this.userList[i].Save(stream);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != RES_RegionUserInfoList.nMsgID)
			{
				throw new RENVIVIAException("RES_RegionUserInfoList.Load() - Invalid message identifier");
			}
		}

		// Clearing first makes a reload of the same instance replace the list rather than append
		// to it.
		this.userList.Clear();
		this.listCount = Serializer.LoadByte(stream);
		// Runs listCount times, at most 255. Each pass builds a fresh bean that reads its own
		// fields from the current stream position, so elements come back in the order Save wrote
		// them.
		for(int i = 0; i < this.listCount; ++i)
		{
			RegionUserInfoBean listElem = new RegionUserInfoBean();
			listElem.Load(stream);
			this.userList.Add(listElem);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// Sends game_uid, region_username and region_userpwd, in that order. Save writes them with the
/// encoding-named SaveString, and Load reads them with LoadStringUTF8.
/// </summary>
public sealed class REQ_RegionUserInfoUp : IMessage
{
	public const int nMsgID = 11110;
	private bool bSubMessageFlag;
	public string game_uid;
	public string region_username;
	public string region_userpwd;
	public REQ_RegionUserInfoUp()
	{
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return REQ_RegionUserInfoUp.nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(REQ_RegionUserInfoUp.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.game_uid, "utf-8");
		nLength += Serializer.GetStringLength(this.region_username, "utf-8");
		nLength += Serializer.GetStringLength(this.region_userpwd, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(REQ_RegionUserInfoUp.nMsgID));
		}

		Serializer.SaveString(stream, this.game_uid, "utf-8");
		Serializer.SaveString(stream, this.region_username, "utf-8");
		Serializer.SaveString(stream, this.region_userpwd, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != REQ_RegionUserInfoUp.nMsgID)
			{
				throw new RENVIVIAException("REQ_RegionUserInfoUp.Load() - Invalid message identifier");
			}
		}

		// Each read advances the stream past one string, so the three calls must stay in Save's
		// order.
		this.game_uid = Serializer.LoadStringUTF8(stream);
		this.region_username = Serializer.LoadStringUTF8(stream);
		this.region_userpwd = Serializer.LoadStringUTF8(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// Has no fields. As a standalone message its body is only the four-byte identifier; as a
/// sub-message it is zero bytes.
/// </summary>
public sealed class RES_RegionUserInfoUp : IMessage
{
	public const int nMsgID = 11111;
	private bool bSubMessageFlag;
	public RES_RegionUserInfoUp()
	{
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return RES_RegionUserInfoUp.nMsgID;
	}

	/// <summary>
	/// Returns only the identifier's length, or zero when the sub-message flag is set.
	/// </summary>
	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(RES_RegionUserInfoUp.nMsgID);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(RES_RegionUserInfoUp.nMsgID));
		}

	}

	/// <summary>
	/// Only validates the identifier; nothing else is read, so the stream is left right after those
	/// four bytes.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != RES_RegionUserInfoUp.nMsgID)
			{
				throw new RENVIVIAException("RES_RegionUserInfoUp.Load() - Invalid message identifier");
			}
		}

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// Sends game_uid then region_username, the same first two strings as REQ_RegionUserInfoUp but
/// without the third.
/// </summary>
public sealed class REQ_RegionUserInfoDl : IMessage
{
	public const int nMsgID = 11120;
	private bool bSubMessageFlag;
	public string game_uid;
	public string region_username;
	public REQ_RegionUserInfoDl()
	{
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return REQ_RegionUserInfoDl.nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(REQ_RegionUserInfoDl.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.game_uid, "utf-8");
		nLength += Serializer.GetStringLength(this.region_username, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(REQ_RegionUserInfoDl.nMsgID));
		}

		Serializer.SaveString(stream, this.game_uid, "utf-8");
		Serializer.SaveString(stream, this.region_username, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != REQ_RegionUserInfoDl.nMsgID)
			{
				throw new RENVIVIAException("REQ_RegionUserInfoDl.Load() - Invalid message identifier");
			}
		}

		// The read order mirrors Save; reversing it would swap the two values.
		this.game_uid = Serializer.LoadStringUTF8(stream);
		this.region_username = Serializer.LoadStringUTF8(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// Like RES_RegionUserInfoUp, this is an empty message whose presence alone is the reply; its body
/// is just the optional identifier.
/// </summary>
public sealed class RES_RegionUserInfoDl : IMessage
{
	public const int nMsgID = 11121;
	private bool bSubMessageFlag;
	public RES_RegionUserInfoDl()
	{
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return RES_RegionUserInfoDl.nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(RES_RegionUserInfoDl.nMsgID);
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(RES_RegionUserInfoDl.nMsgID));
		}

	}

	/// <summary>
	/// Reads nothing beyond the identifier check.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != RES_RegionUserInfoDl.nMsgID)
			{
				throw new RENVIVIAException("RES_RegionUserInfoDl.Load() - Invalid message identifier");
			}
		}

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// Sends one UTF-8 string, info. Load reads it back with LoadStringUTF8.
/// </summary>
public sealed class REQ_GetPlatformInfo : IMessage
{
	public const int nMsgID = 11160;
	private bool bSubMessageFlag;
	public string info;
	public REQ_GetPlatformInfo()
	{
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return REQ_GetPlatformInfo.nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(REQ_GetPlatformInfo.nMsgID);
		}

		nLength += Serializer.GetStringLength(this.info, "utf-8");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(REQ_GetPlatformInfo.nMsgID));
		}

		Serializer.SaveString(stream, this.info, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != REQ_GetPlatformInfo.nMsgID)
			{
				throw new RENVIVIAException("REQ_GetPlatformInfo.Load() - Invalid message identifier");
			}
		}

		this.info = Serializer.LoadStringUTF8(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// The body is an int error code followed by exactly one string, data or msg, chosen by that code.
/// </summary>
public sealed class RES_GetPlatformInfo : IMessage
{
	public const int nMsgID = 11161;
	private bool bSubMessageFlag;
	/// <summary>
	/// Zero selects data; any other value, negative ones included, selects msg.
	/// </summary>
	public int nErrCode;
	public string msg;
	public string data;
	public RES_GetPlatformInfo()
	{
		this.bSubMessageFlag=false;
	}

	public override int GetID()
	{
		return RES_GetPlatformInfo.nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(RES_GetPlatformInfo.nMsgID);
		}

		// The error code is counted as an int, followed by the one string that Save writes for
		// the code's value.
		nLength += Serializer.GetIntLength(this.nErrCode);
		// For example, with nErrCode 5 and the flag false, the length is the identifier's int
		// length, plus the code's int length, plus msg's string length; data is ignored even if
		// set.
		if (this.nErrCode == 0){
			nLength += Serializer.GetStringLength(this.data, "utf-8");
		} else {
			nLength += Serializer.GetStringLength(this.msg, "utf-8");
		}

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(RES_GetPlatformInfo.nMsgID));
		}

		Serializer.SaveInt(stream, this.nErrCode);
		// The data string is written only when the error code is zero; for any other code the
		// message string is written in its place.
		if (this.nErrCode == 0){
			Serializer.SaveString(stream, this.data, "utf-8");
		} else {
			Serializer.SaveString(stream, this.msg, "utf-8");
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsgID != RES_GetPlatformInfo.nMsgID)
			{
				throw new RENVIVIAException("RES_GetPlatformInfo.Load() - Invalid message identifier");
			}
		}

		// The code is read first because it decides which string follows. The string that is not
		// read keeps its prior value, so a reused instance can still hold data or msg from an
		// earlier load.
		this.nErrCode = Serializer.LoadInt(stream);
		if (this.nErrCode == 0){
			this.data = Serializer.LoadStringUTF8(stream);
		} else {
			this.msg = Serializer.LoadStringUTF8(stream);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
