/*
 * Builds an empty-bodied request whose only wire content is its identifier, written in network
 * byte order unless the sub-message flag suppresses it. Load consumes and checks exactly those
 * four bytes, or reads nothing when the flag is set.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class REQ_V180_AlreadyGiftRecvFriends : IMessage {
      public const int nMsgID = 109746026;
      private bool bSubMessageFlag;

      public REQ_V180_AlreadyGiftRecvFriends() {
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 109746026;
      }

      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(109746026);
        return len;
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(109746026));
      }

      /// <summary>
      /// Any identifier other than the class constant throws RENVIVIAException. A stream positioned
      /// on a different message is therefore rejected after its first four bytes are consumed.
      /// </summary>
      public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 109746026)
          throw new RENVIVIAException("REQ_V180_AlreadyGiftRecvFriends.Load() - Invalid message identifier");
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
