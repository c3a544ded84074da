/*
 * Defines two small messages, REQ_Test and RES_Test, each carrying a single int count and
 * following the same GetLength, Save and Load pattern. Their bodies are identical, so the ID
 * header written by Save and checked by Load is the only thing that separates them. As
 * sub-messages, without that header, one would be read as the other without error.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_Test : IMessage
{
	public const int nMsgID = 264228490;
	
	public int nCount = new int();
	
	private bool bSubMessageFlag = false;
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	/// <summary>
	/// A top-level message is 4 + 4 = 8 bytes, and a sub-message is 4.
	/// </summary>
	public override int GetLength()
	{
		int nOrgLength = 0;
		
		if(!bSubMessageFlag)
		{
			nOrgLength = nOrgLength + Serializer.GetIntLength(nMsgID);
		}
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.nCount);
		
		return nOrgLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.nCount);
	}
	
	/// <summary>
	/// Throws RENVIVIAException when the header names another message, for example a RES_Test.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("REQ_Test.Load() - Invalid message identifier");
			}
		}
		this.nCount = Serializer.LoadInt(stream);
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

public sealed class RES_Test : IMessage
{
	public const int nMsgID = 264220298;
	
	public int nCount = new int();
	
	/// <summary>
	/// This defaults to false, so without a SetSubMessageFlag call the header is both written and
	/// demanded.
	/// </summary>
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
		nOrgLength = nOrgLength + Serializer.GetIntLength(this.nCount);
		
		return nOrgLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, this.nCount);
	}
	
	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// A REQ_Test header fails this comparison, because its ID differs from this one.
			var nRealMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRealMsgID != GetID())
			{
				throw new RENVIVIAException("RES_Test.Load() - Invalid message identifier");
			}
		}
		this.nCount = Serializer.LoadInt(stream);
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
