/*
 * Carries a single short bonus-level number as a request message: GetLength sizes it, Save writes
 * it and Load reads it back in the same order. Unless the sub-message flag is set, a four-byte
 * big-endian message ID comes before the payload, and Load rejects any other ID.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V120_PlayBonusLevelMain : IMessage {
	public REQ_V120_PlayBonusLevelMain() {
		this.bSubMessageFlag = false;
	}
	public const int nMsgID = 91313034;
	public override int GetID() {
		return nMsgID;
	}
	public override int GetLength() {
		int nLength = 0;
		if (false == bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetShortLength(this.nPlayBonusLevel);
		return nLength;
	}
	public override void Save(BinaryWriter stream) {
		if (false == bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveShort(stream, this.nPlayBonusLevel);
	}
	public override void Load(BinaryReader stream) {
		if (false == bSubMessageFlag) {
			// Converts the big-endian ID back to host order before comparing, so a wrong ID throws
			// instead of being misread as payload.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != REQ_V120_PlayBonusLevelMain.nMsgID) {
				throw new RENVIVIAException("REQ_V120_PlayBonusLevelMain.Load() - Invalid message identifier");
			}
		}
		this.nPlayBonusLevel = Serializer.LoadShort(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	private bool bSubMessageFlag;
	public short nPlayBonusLevel;
}
