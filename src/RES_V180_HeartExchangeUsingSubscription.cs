/*
 * Returns the outcome of an exchange request as one signed int, resultCode, optionally preceded by
 * the big-endian message ID. Save writes and Load reads that same int, and GetLength adds the
 * header size only when the sub-message flag is clear.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V180_HeartExchangeUsingSubscription : IMessage {
    public const int nMsgID = 181367930;

    private bool bSubMessageFlag;
    public int resultCode;

    [XLua.BlackList]
    public RES_V180_HeartExchangeUsingSubscription() {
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
        nLength += Serializer.GetIntLength(resultCode);
        return nLength;
    }

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, resultCode);
    }

    /// <summary>
    /// Throws before reading resultCode when the leading ID differs from this type's, so resultCode
    /// keeps its previous value in that case.
    /// </summary>
    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nCurID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("RES_V180_HeartExchangeUsingSubscription.Load() - Invalid message identifier");
            }
        }
        resultCode = Serializer.LoadInt(stream);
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
