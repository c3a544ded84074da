/*
 * Builds a reply that holds a result code and a download URL as a binary message. The URL is
 * measured, written and read with the utf-8 encoding in all three places. GetLength matches what
 * Save emits only while those three encodings agree.
 */
using System.IO;
using System.Net;

public sealed class RES_LineStickerDownload : RENVIVIA.IMessage
{
	public const int nMsgID = 260231914;
	
	private bool bSubMessageFlag;
	public int resultCode;
	public string downloadUrl;
	
	public RES_LineStickerDownload()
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
		
		nLength += RENVIVIA.Translator.Serializer.GetIntLength(this.resultCode);
		// The string's size is taken in the same utf-8 encoding that Save uses, because its byte
		// count depends on the encoding.
		nLength += RENVIVIA.Translator.Serializer.GetStringLength(this.downloadUrl, "utf-8");
		
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		RENVIVIA.Translator.Serializer.SaveInt(stream, this.resultCode);
		RENVIVIA.Translator.Serializer.SaveString(stream, this.downloadUrl, "utf-8");
	}

	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int readMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (readMsgID != nMsgID)
				throw new RENVIVIA.RENVIVIAException("RES_LineStickerDownload.Load() - Invalid message identifier");
		}
		this.resultCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
		// The URL is read after the result code, matching the order in Save.
		this.downloadUrl = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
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
