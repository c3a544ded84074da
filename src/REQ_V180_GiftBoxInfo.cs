/*
 * Frames a parameterless request as just its message identifier, a 4-byte int in network byte
 * order, or as zero bytes when the sub-message flag is set. GetLength, Save and Load all branch on
 * the same flag, so the reported size stays equal to what is written and read.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class REQ_V180_GiftBoxInfo : IMessage {
      public const int nMsgID = 39488106;
      private bool bSubMessageFlag;

      public REQ_V180_GiftBoxInfo() {
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 39488106;
      }

      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(39488106);
        return len;
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(39488106));
      }

      /// <summary>
      /// Checks the identifier against the constant; nothing else is read from the stream.
      /// </summary>
      public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 39488106)
          throw new RENVIVIAException("REQ_V180_GiftBoxInfo.Load() - Invalid message identifier");
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
