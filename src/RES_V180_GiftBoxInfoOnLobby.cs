/*
 * Encodes a single signed 64-bit remainTime after an optional big-endian message ID header.
 * GetLength, Save and Load each branch on the sub-message flag the same way, so a nested copy
 * drops the header on both sides as long as the flag is set on both.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V180_GiftBoxInfoOnLobby : IMessage {
    public const int nMsgID = 85126650;

    private bool bSubMessageFlag;
    public long remainTime;

    [XLua.BlackList]
    public RES_V180_GiftBoxInfoOnLobby() {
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
        nLength += Serializer.GetLongLength(remainTime);
        return nLength;
    }

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveLong(stream, remainTime);
    }

    /// <summary>
    /// With the flag false the stream must sit at the header, because the first four bytes read are
    /// taken as the ID and compared against nMsgID.
    /// </summary>
    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nCurID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("RES_V180_GiftBoxInfoOnLobby.Load() - Invalid message identifier");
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
