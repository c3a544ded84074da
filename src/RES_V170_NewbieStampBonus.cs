/*
 * Encodes a response with a boolean and an int after the optional identifier, in the order
 * isReward then rewardDay. GetLength adds the Serializer lengths of both fields to the prefix,
 * Save writes them, and Load restores them in that same sequence. The sub-message flag controls
 * the prefix in all three.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class RES_V170_NewbieStampBonus : IMessage {
      public const int nMsgID = 10234;
      private bool bSubMessageFlag;
      public bool isReward;
      public int rewardDay;

      public RES_V170_NewbieStampBonus() {
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 10234;
      }

      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(10234);
        // The prefix is counted only when the flag is clear, mirroring the condition in Save.
        return len + Serializer.GetBooleanLength(this.isReward) + Serializer.GetIntLength(this.rewardDay);
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(10234));
        Serializer.SaveBoolean(stream, this.isReward);
        Serializer.SaveInt(stream, this.rewardDay);
      }

      public override void Load(BinaryReader stream) {
        // On an identifier mismatch the exception is thrown before either field is read, so the
        // existing values stay unchanged.
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 10234)
          throw new RENVIVIAException("RES_V170_NewbieStampBonus.Load() - Invalid message identifier");
        this.isReward = Serializer.LoadBoolean(stream);
        this.rewardDay = Serializer.LoadInt(stream);
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
