/*
 * Encodes a request with no payload fields. When the sub-message flag is clear, the whole message
 * is the 4-byte identifier in network byte order; when it is set, the message is empty. Save and
 * Load are symmetric around that single optional int.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class REQ_V170_NewbieStampBonus : IMessage {
      public const int nMsgID = 10233;
      private bool bSubMessageFlag;

      public REQ_V170_NewbieStampBonus() {
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 10233;
      }

      /// <summary>
      /// With the flag set this returns 0, which matches the empty output of Save.
      /// </summary>
      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(10233);
        return len;
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(10233));
      }

      public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10233)
          throw new RENVIVIAException("REQ_V170_NewbieStampBonus.Load() - Invalid message identifier");
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
