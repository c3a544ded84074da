/*
 * Defines a request holding a user number and a response holding a set of int, long and boolean
 * fields, each with matching GetLength, Save and Load. All three methods handle the fields in one
 * fixed order, and that order is the byte layout on the stream. A top-level message begins with
 * its 4-byte ID in network byte order. Setting the sub-message flag drops that header from all
 * three methods, so sender and receiver must set it alike.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V240_AssetSync : IMessage
{
	/// <summary>
	/// REQ_V190_AssetSync has the same body layout, so this ID is the only thing that tells the two
	/// requests apart on the stream.
	/// </summary>
	public const int nMsgID = 49368538;
	
	public long userNo = new long();
	
	
	private bool bSubMessageFlag = false;
	
	public override int GetID()
	{
		return nMsgID;
	}
	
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
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, this.userNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// Any other ID throws RENVIVIAException before userNo is read.
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("REQ_V240_AssetSync.Load() - Invalid message identifier");
			}
		}
		this.userNo = Serializer.LoadLong(stream);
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
/// The wire order is four ints, two longs, two booleans, then a final long, which matches the
/// declaration order.
/// </summary>
public sealed class RES_V240_AssetSync : IMessage
{
	public const int nMsgID = 165653226;
	
	public int ruby = new int();
	public int heart = new int();
	public int mailCount = new int();

	public int friendCoin = new int();

	public long serverTimeStamp = new long();

	public long heartRemainSecs = new long();
	public bool isInfiniteHeartEnabled = new bool();
	public bool isTimeBaseHeartEnabled = new bool();
	public long moveBuffRemainMills = new long();
	
	
	private bool bSubMessageFlag = false;
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// A top-level response is 4 + 4×4 + 3×8 = 44 bytes plus two booleans. With the sub-message
	/// flag set, it is 40 plus the booleans.
	/// </summary>
	public override int GetLength()
	{
		int nOrgLength = 0;
		
		if(!bSubMessageFlag)
		{
			nOrgLength = nOrgLength + Serializer.GetIntLength(nMsgID);
		}
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.ruby);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.heart);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.mailCount);
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.friendCoin);
		nOrgLength = nOrgLength + Serializer.GetLongLength(this.serverTimeStamp);
		nOrgLength = nOrgLength + Serializer.GetLongLength(this.heartRemainSecs);
		nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.isInfiniteHeartEnabled);
		nOrgLength = nOrgLength + Serializer.GetBooleanLength(this.isTimeBaseHeartEnabled);
		nOrgLength = nOrgLength + Serializer.GetLongLength(this.moveBuffRemainMills);
		
		return nOrgLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			// The header is written raw with BinaryWriter after a network-order conversion, while
			// the fields below go through Serializer.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.ruby);
		Serializer.SaveInt(stream, this.heart);
		Serializer.SaveInt(stream, this.mailCount);
		Serializer.SaveInt(stream, this.friendCoin);
		Serializer.SaveLong(stream, this.serverTimeStamp);
		Serializer.SaveLong(stream, this.heartRemainSecs);
		Serializer.SaveBoolean(stream, this.isInfiniteHeartEnabled);
		Serializer.SaveBoolean(stream, this.isTimeBaseHeartEnabled);
		Serializer.SaveLong(stream, this.moveBuffRemainMills);
	}
	
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// The header is read before the check, so even a rejected stream has advanced 4 bytes,
			// and no field has been overwritten when the exception is thrown.
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("RES_V240_AssetSync.Load() - Invalid message identifier");
			}
		}
		this.ruby = Serializer.LoadInt(stream);
		this.heart = Serializer.LoadInt(stream);
		this.mailCount = Serializer.LoadInt(stream);
		this.friendCoin = Serializer.LoadInt(stream);
		this.serverTimeStamp = Serializer.LoadLong(stream);
		this.heartRemainSecs = Serializer.LoadLong(stream);
		this.isInfiniteHeartEnabled = Serializer.LoadBoolean(stream);
		this.isTimeBaseHeartEnabled = Serializer.LoadBoolean(stream);
		// moveBuffRemainMills comes after the two booleans here and in Save, so it is the last 8
		// bytes of the body.
		this.moveBuffRemainMills = Serializer.LoadLong(stream);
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
