/*
 * Defines a request that carries only a user number and a response that carries int, long and
 * boolean fields. Each message can write itself to a BinaryWriter, read itself from a BinaryReader
 * and report its encoded size. Save, Load and GetLength walk the fields in one fixed order, and
 * that order, not the order of the field declarations, is the wire layout. Unless the sub-message
 * flag is set, each message starts with its 4-byte ID in network byte order, and Load rejects any
 * other ID. Both ends must agree on the flag, because it decides whether those 4 bytes are present
 * at all.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V190_AssetSync : IMessage
{
	/// <summary>
	/// Save writes this value as the header, and Load compares the header against it through GetID,
	/// so both ends must use the same value.
	/// </summary>
	public const int nMsgID = 49585626;
	
	public long userNo = new long();
	
	
	/// <summary>
	/// When true, the message sits inside another message and its ID header is neither counted,
	/// written nor read. It starts false, so a new instance is a top-level message.
	/// </summary>
	private bool bSubMessageFlag = false;
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// Must count exactly what Save writes. With RENVIVIA sizes (4-byte int, 8-byte hyper), a top-level
	/// request is 4 + 8 = 12 bytes and a sub-message is 8.
	/// </summary>
	public override int GetLength()
	{
		int nOrgLength = 0;
		
		if(!bSubMessageFlag)
		{
			nOrgLength = nOrgLength + Serializer.GetIntLength(nMsgID);
		}
		nOrgLength = nOrgLength + Serializer.GetLongLength(this.userNo);
		
		return nOrgLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			// HostToNetworkOrder swaps the bytes on a little-endian host, and BinaryWriter writes
			// little-endian, so the 4 header bytes reach the stream most significant byte first.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// Throws RENVIVIAException when the header names another message, so a wrong dispatch stops
			// here instead of misreading bytes.
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("REQ_V190_AssetSync.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Set this before GetLength, Save or Load. If the writer and reader disagree, the reader
		// is off by the 4 header bytes, and it either takes the first field for an ID or the ID
		// for the first field.
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}

/// <summary>
/// The wire layout is two ints, a long, two booleans, a long, ten ints, then four booleans.
/// canSign, canTurnLottery and canEveryDay are declared among the early fields but travel at the
/// end.
/// </summary>
public sealed class RES_V190_AssetSync : IMessage
{
	public const int nMsgID = 98625610;
	
	public int heart = new int();
	public int mailCount = new int();
	public long heartRemainSecs = new long();
	public bool isInfiniteHeartEnabled = new bool();
	public bool isTimeBaseHeartEnabled = new bool();
	public long moveBuffRemainMills = new long();
	public int friendReqCount = new int();
	public int activityCount = new int();
	public int achievementCount = new int();
	public int dayTaskCount = new int();
	public int sprintRewardLastTime = new int();
	public int sprintRewardCount = new int();
	public bool canSign = new bool();
	public bool canTurnLottery = new bool();
	public bool canEveryDay = new bool();
    public int normalMaxLevel = new int();
    public int brownMaxLevel = new int();
    public int friendCount = new int();
    public int brownPlayCount = new int();
    /// <summary>
    /// The last boolean, after canEveryDay.
    /// </summary>
    public bool bShowInviteButton = new bool();


    private bool bSubMessageFlag = false;
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override int GetLength()
	{
		// With the 4-byte int and 8-byte long sizes, a top-level response is 4 + 12×4 + 2×8 = 68
		// bytes plus the size of six booleans, and a sub-message is 64 plus those booleans.
		int nOrgLength = 0;
		
		if(!bSubMessageFlag)
		{
			nOrgLength = nOrgLength + Serializer.GetIntLength(nMsgID);
		}
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.heart);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.mailCount);
		nOrgLength = nOrgLength + Serializer.GetLongLength(this.heartRemainSecs);
		nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.isInfiniteHeartEnabled);
		nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.isTimeBaseHeartEnabled);
		nOrgLength = nOrgLength + Serializer.GetLongLength(this.moveBuffRemainMills);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.friendReqCount);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.activityCount);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.achievementCount);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.dayTaskCount);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.sprintRewardLastTime);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.sprintRewardCount);
        // These four ints follow sprintRewardCount here, in Save and in Load. A field added to one
        // of the three lists must go at the same spot in the other two, or the lengths and offsets
        // drift apart.
        nOrgLength = nOrgLength + Serializer.GetIntLength(this.normalMaxLevel);
        nOrgLength = nOrgLength + Serializer.GetIntLength(this.brownMaxLevel);
        nOrgLength = nOrgLength + Serializer.GetIntLength(this.friendCount);
        nOrgLength = nOrgLength + Serializer.GetIntLength(this.brownPlayCount);
        nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.canSign);
		nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.canTurnLottery);
		nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.canEveryDay);
		nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.bShowInviteButton);
		
		return nOrgLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.heart);
		Serializer.SaveInt(stream, this.mailCount);
		Serializer.SaveLong(stream, this.heartRemainSecs);
		Serializer.SaveBoolean(stream, this.isInfiniteHeartEnabled);
		Serializer.SaveBoolean(stream, this.isTimeBaseHeartEnabled);
		Serializer.SaveLong(stream, this.moveBuffRemainMills);
		Serializer.SaveInt(stream, this.friendReqCount);
		Serializer.SaveInt(stream, this.activityCount);
		Serializer.SaveInt(stream, this.achievementCount);
		Serializer.SaveInt(stream, this.dayTaskCount);
		Serializer.SaveInt(stream, this.sprintRewardLastTime);
		Serializer.SaveInt(stream, this.sprintRewardCount);
        Serializer.SaveInt(stream, this.normalMaxLevel);
        Serializer.SaveInt(stream, this.brownMaxLevel);
        Serializer.SaveInt(stream, this.friendCount);
        Serializer.SaveInt(stream, this.brownPlayCount);
        // The booleans are written last, after brownPlayCount, even though three of them are
        // declared before normalMaxLevel.
        Serializer.SaveBoolean(stream, this.canSign);
		Serializer.SaveBoolean(stream, this.canTurnLottery);
		Serializer.SaveBoolean(stream, this.canEveryDay);		
		Serializer.SaveBoolean(stream, this.bShowInviteButton);
	}
	
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// The 4 ID bytes are consumed before the check, and a mismatch throws before any field
			// is assigned, so the object keeps its previous values.
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("RES_V190_AssetSync.Load() - Invalid message identifier");
			}
		}
		this.heart = Serializer.LoadInt(stream);
		this.mailCount = Serializer.LoadInt(stream);
		this.heartRemainSecs = Serializer.LoadLong(stream);
		this.isInfiniteHeartEnabled = Serializer.LoadBoolean(stream);
		this.isTimeBaseHeartEnabled = Serializer.LoadBoolean(stream);
		this.moveBuffRemainMills = Serializer.LoadLong(stream);
		this.friendReqCount = Serializer.LoadInt(stream);
		this.activityCount = Serializer.LoadInt(stream);
		this.achievementCount = Serializer.LoadInt(stream);
		this.dayTaskCount = Serializer.LoadInt(stream);
		this.sprintRewardLastTime = Serializer.LoadInt(stream);
		this.sprintRewardCount = Serializer.LoadInt(stream);
        this.normalMaxLevel = Serializer.LoadInt(stream);
        this.brownMaxLevel = Serializer.LoadInt(stream);
        this.friendCount = Serializer.LoadInt(stream);
        this.brownPlayCount = Serializer.LoadInt(stream);
        // The booleans are read in the same place Save writes them, after the ten ints, not in
        // declaration order.
        this.canSign = Serializer.LoadBoolean(stream);
		this.canTurnLottery = Serializer.LoadBoolean(stream);
		this.canEveryDay = Serializer.LoadBoolean(stream);
        this.bShowInviteButton = Serializer.LoadBoolean(stream);
    }

	/// <summary>
	/// Changing the flag after a Save affects only later calls; bytes already written keep whatever
	/// header state they had.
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
