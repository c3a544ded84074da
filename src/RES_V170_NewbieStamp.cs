/*
 * Holds two flags, a list of nested reward messages and a day number, serialized in that order
 * after the optional identifier. Each reward is sized, written and read through Serializer's
 * message helpers. The list is preceded by a 4-byte count in network byte order, written directly
 * by BinaryWriter. GetLength must mirror Save field for field, and Load reads the fields back in
 * the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class RES_V170_NewbieStamp : IMessage {
      public const int nMsgID = 31022154;
      private bool bSubMessageFlag;
      public bool hasShow;
      public bool firstLogin;
      public List<RENVIVIANewbieStampReward> rewards;
      public int day;

      public RES_V170_NewbieStamp() {
        this.rewards = new List<RENVIVIANewbieStampReward>();
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 31022154;
      }

      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(31022154);
        // The trailing 4 covers the Int32 reward count. For example, with no rewards the total is
        // the prefix, the two boolean lengths, 4 and the length of day.
        int messageLength = len + Serializer.GetBooleanLength(this.hasShow) + Serializer.GetBooleanLength(this.firstLogin) + 4;
        List<RENVIVIANewbieStampReward>.Enumerator enumerator = this.rewards.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            // Each reward is handled as an IMessage so that Serializer can size it like any other
            // nested message.
            IMessage current = enumerator.Current;
            messageLength += Serializer.GetMessageLength(current);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
        return messageLength + Serializer.GetIntLength(this.day);
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(31022154));
        Serializer.SaveBoolean(stream, this.hasShow);
        Serializer.SaveBoolean(stream, this.firstLogin);
        // The count goes first so that Load knows how many nested rewards to read before day.
        stream.Write(IPAddress.HostToNetworkOrder(this.rewards.Count));
        List<RENVIVIANewbieStampReward>.Enumerator enumerator = this.rewards.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            IMessage current = enumerator.Current;
            Serializer.SaveMessage(stream, current);
          }
        }
        finally
        {
          enumerator.Dispose();
        }
        Serializer.SaveInt(stream, this.day);
      }

      public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 31022154)
          throw new RENVIVIAException("RES_V170_NewbieStamp.Load() - Invalid message identifier");
        this.hasShow = Serializer.LoadBoolean(stream);
        this.firstLogin = Serializer.LoadBoolean(stream);
        // Clearing before reading stops rewards from an earlier load being kept alongside the new
        // ones.
        this.rewards.Clear();
        int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int index = 0; index < count; ++index)
        {
          // A new instance per entry keeps the list elements independent of each other.
          RENVIVIANewbieStampReward message = new RENVIVIANewbieStampReward();
          Serializer.LoadMessage(stream, message);
          this.rewards.Add(message);
        }
        // day comes after the whole reward list, so a count that does not match the rewards
        // written misaligns this read.
        this.day = Serializer.LoadInt(stream);
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
