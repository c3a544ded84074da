/*
 * Message classes that convert game requests and responses to and from a binary stream through
 * RENVIVIA.Translator.Serializer. Each class has a fixed numeric ID, a GetLength that adds up the
 * size Save will write, and a Load that reads the same fields back in the same order. Unless the
 * sub-message flag is set, Save first writes the ID as a big-endian int, and Load reads that int
 * and throws RENVIVIAException when it does not match. Fields after a boolean flag or an error
 * code are present only when that condition holds. Lists are preceded by a one-byte count.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// Request that carries a user number and a pet id. After the optional ID header, the body is a
/// long followed by a short.
/// </summary>
public sealed class REQ_SelectBattlePet: RENVIVIA.IMessage
{
	public const int nMsgID = 10844;
	/// <summary>
	/// When true, the int ID header is not counted by GetLength, not written by Save and not read
	/// or checked by Load. This lets the message body stand alone inside another stream.
	/// </summary>
	private bool bSubMessageFlag = false;
	public long nUserNo;
	public short pet_id;

	public  REQ_SelectBattlePet()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Must add sizes in the same order and under the same conditions as Save, or callers that size
	/// buffers from it will disagree with the bytes written. With the flag false, the result is the
	/// ID size plus the long size plus the short size.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		if(!bSubMessageFlag)
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		length += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		length += RENVIVIA.Translator.Serializer.GetShortLength(pet_id);
		return length;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveShort(stream, pet_id);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The four ID bytes have already been consumed when this throws, so the stream is left
			// positioned past the header.
			if(msgid != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_SelectBattlePet.Load() - Invalid message identifier");
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
		pet_id = RENVIVIA.Translator.Serializer.LoadShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

/// <summary>
/// Response with an error code. The selected pet id follows only when the code is zero.
/// </summary>
public sealed class RES_SelectBattlePet: RENVIVIA.IMessage
{
	public const int nMsgID = 10845;
	private bool bSubMessageFlag = false;
	public int nErrCode;
	public short pet_id;

	public  RES_SelectBattlePet()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if(!bSubMessageFlag)
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		length += RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);
		// On a nonzero error code, only the code is sent. For example, nErrCode = 3 gives a body
		// of just the int.
		if(nErrCode == 0)
		{
		length += RENVIVIA.Translator.Serializer.GetShortLength(pet_id);
		}
		return length;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
		if(nErrCode == 0)
		{
		RENVIVIA.Translator.Serializer.SaveShort(stream, pet_id);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(msgid != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_SelectBattlePet.Load() - Invalid message identifier");
		}
		nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		// When the code is nonzero, pet_id is not read and keeps whatever value it had before
		// Load.
		if(nErrCode == 0)
		{
		pet_id = RENVIVIA.Translator.Serializer.LoadShort(stream);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

/// <summary>
/// Request that carries only a user number. Its body layout is identical to
/// REQ_V244_OpenDailyLevel, and the two differ only by ID.
/// </summary>
public sealed class REQ_OpenDailyLevel: RENVIVIA.IMessage
{
	public const int nMsgID = 10900;
	private bool bSubMessageFlag = false;
	public long nUserNo;

	public  REQ_OpenDailyLevel()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if(!bSubMessageFlag)
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		length += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		return length;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(msgid != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_OpenDailyLevel.Load() - Invalid message identifier");
		}
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};



/// <summary>
/// Response with daily level state: personal rank data, ranked reward tiers, a participation
/// reward, top ranks, king data, collect-reward status and collect rewards. Three booleans gate
/// optional blocks, and three byte counts prefix lists.
/// </summary>
public sealed class RES_OpenDailyLevel: RENVIVIA.IMessage

{
	public const int nMsgID = 10901;
	private bool bSubMessageFlag = false;
	public int lastTime;
	public bool isInRank = false;
	public int myLevelScroe;
	public byte myLevelTimes;
	public int myRank;
	/// <summary>
	/// Set only by Load. Save writes rewardRankList.Count instead, so this field does not drive
	/// what is sent.
	/// </summary>
	public byte rewardRankListCount = 0;
	public System.Collections.Generic.List<DailyLevelRewardInfoBean> rewardRankList = null;
	public Reward partakeReward = null;
	public byte firstListCount = 0;
	public System.Collections.Generic.List<DailyLevelRank> firstList = null;
	public byte maxLevelTimes;
	public bool isGetKing = false;
	public short myKingCount;
	public int myKingRank;
	public bool isCollectGet = false;
	public DailyLevelCollectRewardReceive myCollectRewardReceiveStatus = null;
	/// <summary>
	/// Like the other count fields, this is filled only by Load. GetLength and Save use
	/// collectRewardList.Count.
	/// </summary>
	public byte collectRewardMapCount = 0;
	public System.Collections.Generic.List<DailyLevelCollectRewardInfo> collectRewardList = null;

	/// <summary>
	/// The lists and nested objects are created here so that GetLength, Save and Load can use them
	/// without null checks. Load fills these same instances rather than replacing them.
	/// </summary>
	public  RES_OpenDailyLevel()
	{
	rewardRankList= new System.Collections.Generic.List<DailyLevelRewardInfoBean>();
	partakeReward= new Reward();
	firstList= new System.Collections.Generic.List<DailyLevelRank>();
	myCollectRewardReceiveStatus= new DailyLevelCollectRewardReceive();
    collectRewardList=new System.Collections.Generic.List<DailyLevelCollectRewardInfo>();
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if(!bSubMessageFlag)
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		length += RENVIVIA.Translator.Serializer.GetIntLength(lastTime);
		length += RENVIVIA.Translator.Serializer.GetBooleanLength(isInRank);
		// The score, times and rank are on the wire only when isInRank is true. When it is false,
		// Load leaves those three fields unchanged.
		if(isInRank == true)
		{
		length += RENVIVIA.Translator.Serializer.GetIntLength(myLevelScroe);
		length += RENVIVIA.Translator.Serializer.GetByteLength(myLevelTimes);
		length += RENVIVIA.Translator.Serializer.GetIntLength(myRank);
		}
		length += RENVIVIA.Translator.Serializer.GetByteLength(rewardRankListCount);
		// Each element sizes itself, so nested messages must also keep their GetLength in step
		// with their Save.
		for (int i=0; i<rewardRankList.Count; i++)
		{
		length += rewardRankList[i].GetLength();
		}
		// partakeReward has no Save of its own here. It is written inline as a short type followed
		// by an int amount, matching the casts in Load.
		length += RENVIVIA.Translator.Serializer.GetShortLength((short)partakeReward.rewardType);
		length += RENVIVIA.Translator.Serializer.GetIntLength((int)partakeReward.rewardAmount);
		length += RENVIVIA.Translator.Serializer.GetByteLength(firstListCount);
		for (int i=0; i<firstList.Count; i++)
		{
		length += firstList[i].GetLength();
		}
		length += RENVIVIA.Translator.Serializer.GetByteLength(maxLevelTimes);
		length += RENVIVIA.Translator.Serializer.GetBooleanLength(isGetKing);
		if(isGetKing == true)
		{
		length += RENVIVIA.Translator.Serializer.GetShortLength(myKingCount);
		length += RENVIVIA.Translator.Serializer.GetIntLength(myKingRank);
		}
		length += RENVIVIA.Translator.Serializer.GetBooleanLength(isCollectGet);
		if(isCollectGet == true)
		{
		length += myCollectRewardReceiveStatus.GetLength();
		}
		length += RENVIVIA.Translator.Serializer.GetByteLength(collectRewardMapCount);
		for (int i=0; i<collectRewardList.Count; i++)
		{
		length += collectRewardList[i].GetLength();
		}
		return length;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveInt(stream, lastTime);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isInRank);
		if(isInRank == true)
		{
		RENVIVIA.Translator.Serializer.SaveInt(stream, myLevelScroe);
		RENVIVIA.Translator.Serializer.SaveByte(stream, myLevelTimes);
		RENVIVIA.Translator.Serializer.SaveInt(stream, myRank);
		}
		// The count goes out as one byte, so a list must hold at most 255 items for the count to
		// agree with the items that follow.
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)rewardRankList.Count);
		for (int i=0; i<rewardRankList.Count; i++)
		{
		rewardRankList[i].Save(stream);
		}
		RENVIVIA.Translator.Serializer.SaveShort(stream, (short)partakeReward.rewardType);
		RENVIVIA.Translator.Serializer.SaveInt(stream, (int)partakeReward.rewardAmount);
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)firstList.Count);
		for (int i=0; i<firstList.Count; i++)
		{
		firstList[i].Save(stream);
		}
		RENVIVIA.Translator.Serializer.SaveByte(stream, maxLevelTimes);
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isGetKing);
		if(isGetKing == true)
		{
		RENVIVIA.Translator.Serializer.SaveShort(stream, myKingCount);
		RENVIVIA.Translator.Serializer.SaveInt(stream, myKingRank);
		}
		RENVIVIA.Translator.Serializer.SaveBoolean(stream, isCollectGet);
		if(isCollectGet == true)
		{
		// Written only when isCollectGet is true. Load reads it only under the same flag, so the
		// boolean must be written before it.
		myCollectRewardReceiveStatus.Save(stream);
		}
		RENVIVIA.Translator.Serializer.SaveByte(stream, (byte)collectRewardList.Count);
		for (int i=0; i<collectRewardList.Count; i++)
		{
		collectRewardList[i].Save(stream);
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(msgid != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_OpenDailyLevel.Load() - Invalid message identifier");
		}
		lastTime = RENVIVIA.Translator.Serializer.LoadInt(stream);
		isInRank = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		if(isInRank == true)
		{
		myLevelScroe = RENVIVIA.Translator.Serializer.LoadInt(stream);
		myLevelTimes = RENVIVIA.Translator.Serializer.LoadByte(stream);
		myRank = RENVIVIA.Translator.Serializer.LoadInt(stream);
		}
		// Clearing first makes a repeated Load replace the list rather than append to it.
		rewardRankList.Clear();
		rewardRankListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		for (int i=0; i<rewardRankListCount; i++)
		{
		 DailyLevelRewardInfoBean item = new DailyLevelRewardInfoBean();
		item.Load(stream);
		rewardRankList.Add(item);
		}
		// The short is reinterpreted as CommonRewardType, and the int is cast to uint, so a
		// negative value on the wire becomes a large amount.
		partakeReward.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadShort(stream);
		partakeReward.rewardAmount = (uint)RENVIVIA.Translator.Serializer.LoadInt(stream);
		firstList.Clear();
		firstListCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
		for (int i=0; i<firstListCount; i++)
		{
		 DailyLevelRank item = new DailyLevelRank();
		item.Load(stream);
		firstList.Add(item);
		}
		maxLevelTimes = RENVIVIA.Translator.Serializer.LoadByte(stream);
		isGetKing = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		if(isGetKing == true)
		{
		myKingCount = RENVIVIA.Translator.Serializer.LoadShort(stream);
		myKingRank = RENVIVIA.Translator.Serializer.LoadInt(stream);
		}
		isCollectGet = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
		if(isCollectGet == true)
		{
		myCollectRewardReceiveStatus.Load(stream);
		}

		collectRewardMapCount = RENVIVIA.Translator.Serializer.LoadByte(stream);
        // Items are read into a temporary list in wire order, and their _key values are collected
        // separately so they can be sorted.
        List<DailyLevelCollectRewardInfo> itemList=new System.Collections.Generic.List<DailyLevelCollectRewardInfo>() ;
        List<int> tempList=new System.Collections.Generic.List<int>();
		for (int i=0; i<collectRewardMapCount; i++)
        {
            var item = new DailyLevelCollectRewardInfo();
            item.Load(stream);
            itemList.Add(item);
            tempList.Add(item._key);
        }

        // Sorting the keys lets the loop below add items in ascending key order. For example, keys
        // read as 7, 2, 5 give collectRewardList entries keyed 2, 5, 7.
        tempList.Sort();
        for(int i=0;i<collectRewardMapCount;i++)
        {
            // Linear search for each key, so the cost grows with the square of the count. At most
            // 255 items can be read.
            foreach(var value in itemList)
            {
                if(tempList[i] == value._key)
                {
                    collectRewardList.Add(value);
                    break;
                }
            }
        }
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

/// <summary>
/// Request with the same single-long body as REQ_OpenDailyLevel but its own ID, so a receiver tells
/// them apart only by the header.
/// </summary>
public sealed class REQ_V244_OpenDailyLevel: RENVIVIA.IMessage
{
	public const int nMsgID = 10940;
	private bool bSubMessageFlag = false;
	public long nUserNo;

	public  REQ_V244_OpenDailyLevel()
	{
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int length = 0;
		if(!bSubMessageFlag)
			length += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		length += RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);
		return length;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int msgid = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(msgid != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_V244_OpenDailyLevel.Load() - Invalid message identifier");
		}
		// If the sub-message flag is set, this long is the first thing read from the stream,
		// because there is no ID to check.
		nUserNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
