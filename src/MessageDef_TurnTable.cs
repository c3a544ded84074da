/// <summary>
/// Defines turn-table request and response messages. Each one turns its public fields into a binary
/// stream and back through the RENVIVIA serializer. Every class follows the same contract:
/// GetLength sums the encoded size, Save writes the fields, and Load reads them back, all three in
/// one fixed field order. Unless the sub-message flag is set, each encoding starts with the class's
/// constant message ID, which Load checks before reading anything else. The REQ classes carry a
/// user number and turn-table identifiers. The RES classes put an error code first, and
/// RES_GetTurnTableInfo also nests lists of item and task messages behind count prefixes.
/// </summary>
public sealed class @RES_GetTurnTableInfo : RENVIVIA.IMessage{
	/// <summary>
	/// Prefixed to the encoding when the sub-message flag is clear, and Load throws if the leading
	/// int is not this value. Changing it breaks reading of any stream written with the previous
	/// number.
	/// </summary>
	public const  int nMsgID=10571;
#region Protocol Property
	/// <summary>
	/// When true, the message ID prefix is left out of GetLength, Save and Load alike. Writer and
	/// reader must agree on this flag, or the reader takes the first field as the ID, or the ID as
	/// the first field.
	/// </summary>
	private bool bSubMessageFlag=false;
	public 	int	nErrCode;
	public 	long	nUserNo;
	public 	int	id;
	public 	int	period;
	public 	int	acceptRewardId;
	public 	int	consumeAmountOnce;
	public 	int	consumeType;
	public 	int	freeLotteryCount;
	public 	int	lotteryCount;
	public 	long	remainAmount;
	public 	string startDate;
	public 	string endDate;
	public 	string nextStartDate;
	/// <summary>
	/// Initialized non-null because GetLength, Save and Load iterate or clear it without a null
	/// check; assigning null here makes them throw NullReferenceException.
	/// </summary>
	public	System.Collections.Generic.List<RES_TurnTableItem > turnTableItemList = new System.Collections.Generic.List<RES_TurnTableItem >();
	/// <summary>
	/// Serialized after turnTableItemList, and like it as an int count followed by that many nested
	/// messages.
	/// </summary>
	public	System.Collections.Generic.List<RES_TurnTableTask > trunTableTaskList = new System.Collections.Generic.List<RES_TurnTableTask >();
#endregion Protocol Property
#region Protocol Method
	public override int GetID()
	{
		return nMsgID;
	}
	/// <summary>
	/// Must count exactly the fields Save writes. Adding a field to Save without adding it here
	/// makes the computed size disagree with the bytes actually written.
	/// </summary>
	public override int GetLength()
	{
		int offset=0;
		if(!bSubMessageFlag)
		{
			offset += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);//int
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);//long
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(id);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(period);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(acceptRewardId);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(consumeAmountOnce);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(consumeType);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(freeLotteryCount);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(lotteryCount);//int
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(remainAmount);//long
		offset+=RENVIVIA.Translator.Serializer.GetStringLength(startDate, "utf-8");//string
		offset+=RENVIVIA.Translator.Serializer.GetStringLength(endDate, "utf-8");//string
		offset+=RENVIVIA.Translator.Serializer.GetStringLength(nextStartDate, "utf-8");//string
		// Each list costs the size of its count int plus the size of every element, so an empty
		// list still contributes the count.
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(turnTableItemList.Count);//List<Message>
		foreach(RES_TurnTableItem item in turnTableItemList)
		{
			offset+=RENVIVIA.Translator.Serializer.GetMessageLength(item);
		}
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(trunTableTaskList.Count);//List<Message>
		foreach(RES_TurnTableTask item in trunTableTaskList)
		{
			offset+=RENVIVIA.Translator.Serializer.GetMessageLength(item);
		}
		return offset;
	}
	/// <summary>
	/// Field order here is the wire format. Load reads in this exact order, so reordering or
	/// inserting a field must be mirrored in Load and GetLength.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(stream, (int)nMsgID);
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveInt(stream, id);
		RENVIVIA.Translator.Serializer.SaveInt(stream, period);
		RENVIVIA.Translator.Serializer.SaveInt(stream, acceptRewardId);
		RENVIVIA.Translator.Serializer.SaveInt(stream, consumeAmountOnce);
		RENVIVIA.Translator.Serializer.SaveInt(stream, consumeType);
		RENVIVIA.Translator.Serializer.SaveInt(stream, freeLotteryCount);
		RENVIVIA.Translator.Serializer.SaveInt(stream, lotteryCount);
		RENVIVIA.Translator.Serializer.SaveLong(stream, remainAmount);
		RENVIVIA.Translator.Serializer.SaveString(stream, startDate, "utf-8");
		RENVIVIA.Translator.Serializer.SaveString(stream, endDate, "utf-8");
		RENVIVIA.Translator.Serializer.SaveString(stream, nextStartDate, "utf-8");
		// The count goes before the elements so Load knows how many nested messages to read. With
		// two items, this writes 2 followed by both item encodings.
		RENVIVIA.Translator.Serializer.SaveInt(stream,turnTableItemList.Count);
		foreach(RES_TurnTableItem item in turnTableItemList)
		{
			RENVIVIA.Translator.Serializer.SaveMessage(stream, item);
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream,trunTableTaskList.Count);
		foreach(RES_TurnTableTask item in trunTableTaskList)
		{
			RENVIVIA.Translator.Serializer.SaveMessage(stream, item);
		}
	}
	/// <summary>
	/// Overwrites every field from the stream. A fresh or reused instance ends up with the same
	/// values because both lists are cleared before they are refilled.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// The ID is read with the raw BinaryReader, which reads little-endian, and is then
			// converted from network byte order, so the prefix is expected big-endian.
			int mID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The throw comes before any field is assigned, so a mismatched message leaves this
			// instance's previous values intact.
			if(mID!=nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_GetTurnTableInfo.Load() - Invalid message identifier");
			}
		}
		nErrCode=RENVIVIA.Translator.Serializer.LoadInt(stream);
		nUserNo=RENVIVIA.Translator.Serializer.LoadLong(stream);
		id=RENVIVIA.Translator.Serializer.LoadInt(stream);
		period=RENVIVIA.Translator.Serializer.LoadInt(stream);
		acceptRewardId=RENVIVIA.Translator.Serializer.LoadInt(stream);
		consumeAmountOnce=RENVIVIA.Translator.Serializer.LoadInt(stream);
		consumeType=RENVIVIA.Translator.Serializer.LoadInt(stream);
		freeLotteryCount=RENVIVIA.Translator.Serializer.LoadInt(stream);
		lotteryCount=RENVIVIA.Translator.Serializer.LoadInt(stream);
		remainAmount=RENVIVIA.Translator.Serializer.LoadLong(stream);
		startDate=RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		endDate=RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		nextStartDate=RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		// Clearing first keeps a reused instance from appending new items to those from an earlier
		// Load.
		turnTableItemList.Clear();
		// A count of zero, or a negative one, skips the loop and leaves the list empty.
		int RES_TurnTableItemLength=RENVIVIA.Translator.Serializer.LoadInt(stream);
		for(int mysize=0; mysize<RES_TurnTableItemLength; mysize++)
		{
			// A new element is created for each entry so list entries never share state; the
			// nested load fills it from the current stream position.
			RES_TurnTableItem message=new RES_TurnTableItem();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, message);
			turnTableItemList.Add(message);
		}
		// Read only after all item messages, matching the order Save used.
		trunTableTaskList.Clear();
		int RES_TurnTableTaskLength=RENVIVIA.Translator.Serializer.LoadInt(stream);
		for(int mysize=0; mysize<RES_TurnTableTaskLength; mysize++)
		{
			RES_TurnTableTask message=new RES_TurnTableTask();
			RENVIVIA.Translator.Serializer.LoadMessage(stream, message);
			trunTableTaskList.Add(message);
		}
	}
	/// <summary>
	/// Set this before GetLength, Save or Load, since the flag changes what all three count, write
	/// and expect.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
#endregion Protocol Method
}
/// <summary>
/// Request carrying user number, turn-table ID and period. Unlike the responses it has no error
/// code, so the first field after the ID is the long user number.
/// </summary>
public sealed class @REQ_GetTurnTableNotice : RENVIVIA.IMessage{
	public const  int nMsgID=10580;
#region Protocol Property
	private bool bSubMessageFlag=false;
	public 	long	nUserNo;
	public 	int	turnTableId;
	public 	int	period;
#endregion Protocol Property
#region Protocol Method
	public override int GetID()
	{
		return nMsgID;
	}
	/// <summary>
	/// Sum of the optional ID int, one long and two ints; it must track Save's field list.
	/// </summary>
	public override int GetLength()
	{
		int offset=0;
		if(!bSubMessageFlag)
		{
			offset += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);//long
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(turnTableId);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(period);//int
		return offset;
	}
	/// <summary>
	/// Load is declared before Save in this class, which has no effect. Only the field order inside
	/// each method has to match.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int mID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(mID!=nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_GetTurnTableNotice.Load() - Invalid message identifier");
			}
		}
		// If a read fails partway, fields loaded before the failure keep their new values while
		// later ones keep their old values.
		nUserNo=RENVIVIA.Translator.Serializer.LoadLong(stream);
		turnTableId=RENVIVIA.Translator.Serializer.LoadInt(stream);
		period=RENVIVIA.Translator.Serializer.LoadInt(stream);
	}
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(stream, (int)nMsgID);
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableId);
		RENVIVIA.Translator.Serializer.SaveInt(stream, period);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
#endregion Protocol Method
}
/// <summary>
/// Response to the notice request: it echoes user, turn table and period, with the error code first
/// and the UTF-8 text last.
/// </summary>
public sealed class @RES_GetTurnTableNotice : RENVIVIA.IMessage{
	public const  int nMsgID=10581;
#region Protocol Property
	private bool bSubMessageFlag=false;
	public 	int	nErrCode;
	public 	long	nUserNo;
	public 	int	turnTableId;
	public 	int	period;
	public 	string content;
#endregion Protocol Property
#region Protocol Method
	public override int GetID()
	{
		return nMsgID;
	}
	public override int GetLength()
	{
		int offset=0;
		if(!bSubMessageFlag)
		{
			offset += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);//int
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);//long
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(turnTableId);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(period);//int
		// The string size depends on the encoding named here. Save and Load name the same
		// encoding, and changing one without the others misaligns the text.
		offset+=RENVIVIA.Translator.Serializer.GetStringLength(content, "utf-8");//string
		return offset;
	}
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(stream, (int)nMsgID);
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableId);
		RENVIVIA.Translator.Serializer.SaveInt(stream, period);
		RENVIVIA.Translator.Serializer.SaveString(stream, content, "utf-8");
	}
	/// <summary>
	/// Reads the same five fields Save writes, in the same order, after the optional ID check.
	/// </summary>
	public override void Load(System.IO.BinaryReader Stream)
	{
		if(!bSubMessageFlag)
		{
			int mID = System.Net.IPAddress.NetworkToHostOrder(Stream.ReadInt32());
			if(mID!=nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_GetTurnTableNotice.Load() - Invalid message identifier");
			}
		}
		nErrCode=RENVIVIA.Translator.Serializer.LoadInt(Stream);
		nUserNo=RENVIVIA.Translator.Serializer.LoadLong(Stream);
		turnTableId=RENVIVIA.Translator.Serializer.LoadInt(Stream);
		period=RENVIVIA.Translator.Serializer.LoadInt(Stream);
		content=RENVIVIA.Translator.Serializer.LoadString(Stream, "utf-8");
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
#endregion Protocol Method
}
/// <summary>
/// Same field layout as REQ_GetTurnTableNotice under a different ID, so only the ID prefix tells
/// the two requests apart. With the sub-message flag set their encodings are identical.
/// </summary>
public sealed class @REQ_ExecuteTurnTable : RENVIVIA.IMessage{
	public const  int nMsgID=10590;
#region Protocol Property
	private bool bSubMessageFlag=false;
	public 	long	nUserNo;
	public 	int	turnTableId;
	public 	int	period;
#endregion Protocol Property
#region Protocol Method
	public override int GetID()
	{
		return nMsgID;
	}
	public override int GetLength()
	{
		int offset=0;
		if(!bSubMessageFlag)
		{
			offset += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);//long
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(turnTableId);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(period);//int
		return offset;
	}
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int mID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(mID!=nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_ExecuteTurnTable.Load() - Invalid message identifier");
			}
		}
		nUserNo=RENVIVIA.Translator.Serializer.LoadLong(stream);
		turnTableId=RENVIVIA.Translator.Serializer.LoadInt(stream);
		period=RENVIVIA.Translator.Serializer.LoadInt(stream);
	}
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(stream, (int)nMsgID);
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableId);
		RENVIVIA.Translator.Serializer.SaveInt(stream, period);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
#endregion Protocol Method
}
/// <summary>
/// Flat response with fourteen fields and no lists: the error code first, then identifiers, reward
/// data and counters, with a long remaining amount last.
/// </summary>
public sealed class @RES_ExecuteTurnTable : RENVIVIA.IMessage{
	public const  int nMsgID=10591;
#region Protocol Property
	private bool bSubMessageFlag=false;
	public 	int	nErrCode;
	public 	long	nUserNo;
	public 	int	turnTableId;
	public 	int	period;
	public 	int	position;
	public 	int	rewardId;
	public 	string rewardName;
	public 	int	rewardType;
	public 	int	type;
	public 	int	rewardAmount;
	public 	int	consumeAmount;
	public 	int	freeLotteryCount;
	public 	int	lotteryCount;
	public 	long	remainAmount;
#endregion Protocol Property
#region Protocol Method
	public override int GetID()
	{
		return nMsgID;
	}
	public override int GetLength()
	{
		int offset=0;
		if(!bSubMessageFlag)
		{
			offset += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(nErrCode);//int
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);//long
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(turnTableId);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(period);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(position);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(rewardId);//int
		// rewardName is the only variable-length field, so this message's total size varies with
		// the name's encoded length.
		offset+=RENVIVIA.Translator.Serializer.GetStringLength(rewardName, "utf-8");//string
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(rewardType);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(type);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(rewardAmount);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(consumeAmount);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(freeLotteryCount);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(lotteryCount);//int
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(remainAmount);//long
		return offset;
	}
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(stream, (int)nMsgID);
		}
		RENVIVIA.Translator.Serializer.SaveInt(stream, nErrCode);
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableId);
		RENVIVIA.Translator.Serializer.SaveInt(stream, period);
		RENVIVIA.Translator.Serializer.SaveInt(stream, position);
		RENVIVIA.Translator.Serializer.SaveInt(stream, rewardId);
		// The string sits between int fields, so every field after it lands at an offset that
		// depends on the name's length.
		RENVIVIA.Translator.Serializer.SaveString(stream, rewardName, "utf-8");
		RENVIVIA.Translator.Serializer.SaveInt(stream, rewardType);
		RENVIVIA.Translator.Serializer.SaveInt(stream, type);
		RENVIVIA.Translator.Serializer.SaveInt(stream, rewardAmount);
		RENVIVIA.Translator.Serializer.SaveInt(stream, consumeAmount);
		RENVIVIA.Translator.Serializer.SaveInt(stream, freeLotteryCount);
		RENVIVIA.Translator.Serializer.SaveInt(stream, lotteryCount);
		RENVIVIA.Translator.Serializer.SaveLong(stream, remainAmount);
	}
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int mID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(mID!=nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("RES_ExecuteTurnTable.Load() - Invalid message identifier");
			}
		}
		nErrCode=RENVIVIA.Translator.Serializer.LoadInt(stream);
		nUserNo=RENVIVIA.Translator.Serializer.LoadLong(stream);
		turnTableId=RENVIVIA.Translator.Serializer.LoadInt(stream);
		period=RENVIVIA.Translator.Serializer.LoadInt(stream);
		position=RENVIVIA.Translator.Serializer.LoadInt(stream);
		rewardId=RENVIVIA.Translator.Serializer.LoadInt(stream);
		rewardName=RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
		rewardType=RENVIVIA.Translator.Serializer.LoadInt(stream);
		// type and rewardType are separate ints of the same width. Reading them in swapped order
		// would silently exchange their values rather than fail.
		type=RENVIVIA.Translator.Serializer.LoadInt(stream);
		rewardAmount=RENVIVIA.Translator.Serializer.LoadInt(stream);
		consumeAmount=RENVIVIA.Translator.Serializer.LoadInt(stream);
		freeLotteryCount=RENVIVIA.Translator.Serializer.LoadInt(stream);
		lotteryCount=RENVIVIA.Translator.Serializer.LoadInt(stream);
		// remainAmount is a long here and in RES_GetTurnTableInfo, while the other counters are
		// ints. The load width must match the save width, or any bytes that follow shift.
		remainAmount=RENVIVIA.Translator.Serializer.LoadLong(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
#endregion Protocol Method
}
/// <summary>
/// Adds taskId after period; the rest of the layout matches the other two requests.
/// </summary>
public sealed class @REQ_AcceptTurnTableTaskReward : RENVIVIA.IMessage{
	public const  int nMsgID=10600;
#region Protocol Property
	private bool bSubMessageFlag=false;
	public 	long	nUserNo;
	public 	int	turnTableId;
	public 	int	period;
	public 	int	taskId;
#endregion Protocol Property
#region Protocol Method
	public override int GetID()
	{
		return nMsgID;
	}
	public override int GetLength()
	{
		int offset=0;
		if(!bSubMessageFlag)
		{
			offset += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		offset+=RENVIVIA.Translator.Serializer.GetLongLength(nUserNo);//long
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(turnTableId);//int
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(period);//int
		// taskId is the last field, so dropping it here while Save still writes it would
		// undercount by one int.
		offset+=RENVIVIA.Translator.Serializer.GetIntLength(taskId);//int
		return offset;
	}
	public override void Load(System.IO.BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int mID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(mID!=nMsgID)
			{
				throw new RENVIVIA.RENVIVIAException("REQ_AcceptTurnTableTaskReward.Load() - Invalid message identifier");
			}
		}
		nUserNo=RENVIVIA.Translator.Serializer.LoadLong(stream);
		turnTableId=RENVIVIA.Translator.Serializer.LoadInt(stream);
		period=RENVIVIA.Translator.Serializer.LoadInt(stream);
		// Must stay last, matching the order in Save.
		taskId=RENVIVIA.Translator.Serializer.LoadInt(stream);
	}
	public override void Save(System.IO.BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			RENVIVIA.Translator.Serializer.SaveInt(stream, (int)nMsgID);
		}
		RENVIVIA.Translator.Serializer.SaveLong(stream, nUserNo);
		RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableId);
		RENVIVIA.Translator.Serializer.SaveInt(stream, period);
		RENVIVIA.Translator.Serializer.SaveInt(stream, taskId);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
#endregion Protocol Method
}
