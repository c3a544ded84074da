/*
 * Carries a purchase reply made of two signed ints, resultCode then currentRuby, behind an
 * optional big-endian message ID header. Save and Load handle the two ints in that fixed order and
 * GetLength counts the same bytes, so reordering them in one method would shift every value read.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_V180_BuyHeartSubscription : IMessage {
    public const int nMsgID = 151900362;

    private bool bSubMessageFlag;
    public int resultCode;
    public int currentRuby;

    [XLua.BlackList]
    public RES_V180_BuyHeartSubscription() {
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
        nLength += Serializer.GetIntLength(currentRuby);
        return nLength;
    }

    public override void Save(BinaryWriter stream) {
        if (!bSubMessageFlag) {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, resultCode);
        Serializer.SaveInt(stream, currentRuby);
    }

    /// <summary>
    /// The header check runs before the body, so a wrong message type fails with an exception
    /// rather than filling resultCode and currentRuby from unrelated bytes.
    /// </summary>
    public override void Load(BinaryReader stream) {
        if (!bSubMessageFlag) {
            int nCurID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCurID != nMsgID) {
                throw new RENVIVIAException("RES_V180_BuyHeartSubscription.Load() - Invalid message identifier");
            }
        }
        resultCode = Serializer.LoadInt(stream);
        currentRuby = Serializer.LoadInt(stream);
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
