/*
 * Carries a map of string keys to string values. After the optional identifier, it is encoded as a
 * 4-byte entry count in network byte order, followed by each key and value as UTF-8 strings
 * through Serializer. GetLength walks the same dictionary as Save, so the computed size matches
 * the bytes written, and Load rebuilds the map from the count. Entry order on the wire follows
 * dictionary enumeration order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class RES_V170_EventDataSync : IMessage {
      public const int nMsgID = 147556410;
      private bool bSubMessageFlag;
      public Dictionary<string, string> eventStatus;

      public RES_V170_EventDataSync() {
        this.eventStatus = new Dictionary<string, string>();
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 147556410;
      }

      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(147556410);
        // The literal 4 accounts for the Int32 entry count that Save writes directly with
        // BinaryWriter.
        int messageLength = len + 4;
        Dictionary<string, string>.Enumerator enumerator = this.eventStatus.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            KeyValuePair<string, string> current = enumerator.Current;
            messageLength += Serializer.GetStringLength(current.Key, "utf-8");
            messageLength += Serializer.GetStringLength(current.Value, "utf-8");
          }
        } finally {
          enumerator.Dispose();
        }
        return messageLength;
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(147556410));
        stream.Write(IPAddress.HostToNetworkOrder(this.eventStatus.Count));
        Dictionary<string, string>.Enumerator enumerator = this.eventStatus.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            KeyValuePair<string, string> current = enumerator.Current;
            Serializer.SaveString(stream, current.Key, "utf-8");
            Serializer.SaveString(stream, current.Value, "utf-8");
          }
        } finally {
          enumerator.Dispose();
        }
      }

      public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 147556410)
          throw new RENVIVIAException("RES_V170_EventDataSync.Load() - Invalid message identifier");
        // Clearing first lets an instance be reused without keeping entries from a previous load.
        this.eventStatus.Clear();
        // A count of zero or less leaves the dictionary empty, since the loop body never runs.
        int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int index = 0; index < count; ++index) {
          string key = Serializer.LoadString(stream, "utf-8");
          string str = Serializer.LoadString(stream, "utf-8");
          // Dictionary.Add throws ArgumentException if the stream repeats a key. That aborts the
          // load and keeps the entries read so far.
          this.eventStatus.Add(key, str);
        }
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
