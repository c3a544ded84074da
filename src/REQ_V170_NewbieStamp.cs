/*
 * Serializes a request carrying one long user number. The wire form is an optional 4-byte
 * identifier in network byte order, followed by the value written through Serializer. GetLength,
 * Save and Load must cover the same fields in the same order. The sub-message flag decides, for
 * all three, whether the identifier prefix is included.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class REQ_V170_NewbieStamp : IMessage {
      public const int nMsgID = 10230;
      private bool bSubMessageFlag;
      public long userNo;

      public REQ_V170_NewbieStamp() {
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 10230;
      }

      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(10230);
        return len + Serializer.GetLongLength(this.userNo);
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(10230));
        Serializer.SaveLong(stream, this.userNo);
      }

      /// <summary>
      /// The identifier is read only when the flag is clear. A mismatched value throws before
      /// userNo is touched, so userNo keeps its prior value.
      /// </summary>
      public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10230)
          throw new RENVIVIAException("REQ_V170_NewbieStamp.Load() - Invalid message identifier");
        this.userNo = Serializer.LoadLong(stream);
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
