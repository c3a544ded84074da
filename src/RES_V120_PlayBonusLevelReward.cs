/*
 * Serializes a bonus-level reward response of two unsigned ints, a reward type and an amount,
 * which are written and read in that order after an optional big-endian message ID. Load throws
 * RENVIVIAException when the leading ID does not match. Both ends must set the sub-message flag
 * the same way, or the two uints are misaligned by four bytes.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V120_PlayBonusLevelReward : IMessage {
	public RES_V120_PlayBonusLevelReward() {
		this.bSubMessageFlag = false;
	}
	public const int nMsgID = 91527978;
	public override int GetID() {
		return nMsgID;
	}
	public override int GetLength() {
		int nLength = 0;
		if (false == bSubMessageFlag) {
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(this.nClearRewardType);
		nLength += Serializer.GetUIntLength(this.nClearRewardAmount);
		return nLength;
	}
	public override void Save(BinaryWriter stream) {
		if (false == bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, this.nClearRewardType);
		Serializer.SaveUInt(stream, this.nClearRewardAmount);
	}
	public override void Load(BinaryReader stream) {
		if (false == bSubMessageFlag) {
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != RES_V120_PlayBonusLevelReward.nMsgID) {
				throw new RENVIVIAException("RES_V120_PlayBonusLevelReward.Load() - Invalid message identifier");
			}
		}
		// Type comes before amount here and in Save, and swapping either order would silently
		// exchange the two values.
		this.nClearRewardType = Serializer.LoadUInt(stream);
		this.nClearRewardAmount = Serializer.LoadUInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
	private bool bSubMessageFlag;
	public uint nClearRewardType;
	public uint nClearRewardAmount;
}
