/*
 * Sends a request that carries no fields, so its whole encoding is the message ID header, written
 * big-endian by Save and checked by Load. With the sub-message flag set, GetLength returns 0 and
 * Save writes nothing.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_V180_HeartExchangeUsingSubscription : IMessage {
    public const int nMsgID = 79538122;

    private bool bSubMessageFlag;

    [XLua.BlackList]
    public REQ_V180_HeartExchangeUsingSubscription() {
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

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    /// <summary>
    /// Only verifies the header; a mismatched ID throws RENVIVIAException, and with the flag set
    /// nothing is read at all.
    /// </summary>
    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nCurID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("REQ_V180_HeartExchangeUsingSubscription.Load() - Invalid message identifier");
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
