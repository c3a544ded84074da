/*
 * Carries one signed 64-bit remainTime after an optional big-endian message ID header, the same
 * layout as RES_V180_GiftBoxInfoOnLobby, so only the ID tells the two apart on the wire. Save,
 * Load and GetLength all skip the header when the sub-message flag is set.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V180_HeartSubscriptionSaleInfoOnLobby : IMessage {
    public const int nMsgID = 250235322;

    private bool bSubMessageFlag;
    public long remainTime;

    [XLua.BlackList]
    public RES_V180_HeartSubscriptionSaleInfoOnLobby() {
        bSubMessageFlag = false;
    }

    public override int GetID() {
        return nMsgID;
    }

    /// <summary>
    /// The size is the header, when present, plus whatever Serializer.GetLongLength reports for
    /// remainTime, matching what Save writes.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;
        if (!bSubMessageFlag) {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetLongLength(remainTime);
        return nLength;
    }

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, remainTime);
    }

    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nCurID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("RES_V180_HeartSubscriptionSaleInfoOnLobby.Load() - Invalid message identifier");
            }
        }
        remainTime = Serializer.LoadLong(stream);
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
