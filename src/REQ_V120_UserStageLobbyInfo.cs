/*
 * Request message carrying a user number and a minimum and maximum stage level. Unless the
 * sub-message flag is set, Save first writes the message ID in network byte order, and Load reads
 * it back and throws on a mismatch. GetLength, Save and Load must list the fields in the same
 * order (userNo, nMinStageLevel, nMaxStageLevel) for the byte layout to round-trip.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V120_UserStageLobbyInfo : RENVIVIA.IMessage
{
	public const int nMsgID = 101830506;
	/// <summary>
	/// Set true through SetSubMessageFlag when the message is embedded in another one, so that the
	/// leading ID is neither counted, written nor expected.
	/// </summary>
	private bool bSubMessageFlag;


	public System.Int64 userNo;
	public System.UInt16 nMinStageLevel;
	public System.UInt16 nMaxStageLevel;



	public REQ_V120_UserStageLobbyInfo()
	{
		bSubMessageFlag = false;
	}


	public override int GetID()
	{
		return nMsgID;
	}


	public override string GetName()
	{
		return "REQ_V120_UserStageLobbyInfo";
	}


	public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}


		nLength += Serializer.GetLongLength(userNo);
		nLength += Serializer.GetUShortLength(nMinStageLevel);
		nLength += Serializer.GetUShortLength(nMaxStageLevel);
		return nLength;
	}


	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}


		Serializer.SaveLong(stream, userNo);
		Serializer.SaveUShort(stream, nMinStageLevel);
		Serializer.SaveUShort(stream, nMaxStageLevel);
	}


	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			// The ID is read as a big-endian Int32 and converted back, mirroring
			// HostToNetworkOrder in Save.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) {
				throw new RENVIVIAException("REQ_V120_UserStageLobbyInfo.Load() - Invalid message identifier");
			}

		}


		userNo = Serializer.LoadLong(stream);
		nMinStageLevel = Serializer.LoadUShort(stream);
		nMaxStageLevel = Serializer.LoadUShort(stream);
	}


	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
