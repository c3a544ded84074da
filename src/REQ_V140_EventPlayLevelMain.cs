/*
 * Serializes a message holding a user number and a play level to and from a binary stream. A
 * big-endian Int32 identifier header comes first unless the sub-message flag is set. GetLength,
 * Save and Load must stay in step: the same fields, in the same order, under the same header rule.
 */
using System.IO;
using System.Net;

using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V140_EventPlayLevelMain : IMessage {
	/// <summary>
	/// Written first by Save and checked first by Load, which throws on a mismatch.
	/// </summary>
	public const int nMsgID = 134603962;
	
	private bool bSubMessageFlag;

	public long nUserNo;
	public ushort nPlayLevel;

	public REQ_V140_EventPlayLevelMain () {
		bSubMessageFlag = false;
	}

	public override int GetID() {
		return nMsgID;
	}

	public override int GetLength() {
		var length = 0;

		if (!bSubMessageFlag) {
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetLongLength(nUserNo);
		length += Serializer.GetUShortLength(nPlayLevel);

		return length;
	}

	public override void Save (BinaryWriter stream) {
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, nUserNo);
		Serializer.SaveUShort(stream, nPlayLevel);
	}

	public override void Load (BinaryReader stream) {
		if (!bSubMessageFlag) {
			var id = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (id != nMsgID) {
				throw new RENVIVIAException("REQ_V140_EventPlayLevelMain.Load() - Invalid message identifier");
			}
		}

		nUserNo = Serializer.LoadLong(stream);
		nPlayLevel = Serializer.LoadUShort(stream);

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) {
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag() {
		return bSubMessageFlag;
	}
}
