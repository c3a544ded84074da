/*
 * Encodes a field-less request whose bytes are just its big-endian message ID; Load reads that ID
 * back and rejects any other value. Setting the sub-message flag removes the header, leaving an
 * empty encoding of length 0.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V200_WeeklyMissionStatus : IMessage {
    public const int nMsgID = 147417018;

    private bool bSubMessageFlag;

    [XLua.BlackList]
    public REQ_V200_WeeklyMissionStatus() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    public override int GetLength() {
        int nLength = 0;
        if (!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        return nLength;
    }

    /// <summary>
    /// Writes the ID only when the flag is false, matching GetLength, which counts the header under
    /// the same condition.
    /// </summary>
    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nCurID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("REQ_V200_WeeklyMissionStatus.Load() - Invalid message identifier");
            }
        }
    }

#region SubMessageAccessors
    [XLua.BlackList]
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    [XLua.BlackList]
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
#endregion
}
