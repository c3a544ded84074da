/*
 * Builds a request that carries one sticker reward ID as a binary message. GetLength sizes it,
 * Save writes it and Load reads it back, and all three use the same field order. All three also
 * skip the message ID header when the sub-message flag is set.
 */
using System.IO;
using System.Net;

public sealed class REQ_LineStickerDownload : RENVIVIA.IMessage
{
	public const int nMsgID = 202920522;
	
	private bool bSubMessageFlag;
	public int stickerRewardId;
	
	public REQ_LineStickerDownload()
	{
	
		this.bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
		int nLength = 0;
		
		if (!this.bSubMessageFlag)
		{
			nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		nLength += RENVIVIA.Translator.Serializer.GetIntLength(this.stickerRewardId);
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		// The ID goes through HostToNetworkOrder, so it is written big-endian whatever the host's
		// byte order.
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		RENVIVIA.Translator.Serializer.SaveInt(stream, this.stickerRewardId);
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int readMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (readMsgID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("REQ_LineStickerDownload.Load() - Invalid message identifier");
		}
		this.stickerRewardId = RENVIVIA.Translator.Serializer.LoadInt(stream);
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
