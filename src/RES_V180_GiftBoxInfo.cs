/*
 * Describes a response with a result code, two unsigned prices, a list of ushort item identifiers
 * and two long timestamps, serialized in that order after the optional identifier. The item list
 * is prefixed by a 4-byte count in network byte order, written directly with BinaryWriter, and
 * each element goes through Serializer's ushort helpers. GetLength sums the same fields that Save
 * writes, and Load reads them back in matching order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

[Hotfix]
public sealed class RES_V180_GiftBoxInfo : IMessage {
      public const int nMsgID = 20754698;
      private bool bSubMessageFlag;
      public int resultCode;
      public uint orgPrice;
      public uint salePrice;
      public List<ushort> itemIdList;
      public long startDateTime;
      public long endDateTime;

      public RES_V180_GiftBoxInfo() {
        this.itemIdList = new List<ushort>();
        this.bSubMessageFlag = false;
      }

      public override int GetID() {
        return 20754698;
      }

      public override int GetLength() {
        int len = 0;
        if (!this.bSubMessageFlag)
          len += Serializer.GetIntLength(20754698);
        // The literal 4 is the Int32 list count; the per-item lengths are added in the loop below.
        int messageLength = len + Serializer.GetIntLength(this.resultCode) + Serializer.GetUIntLength(this.orgPrice) + Serializer.GetUIntLength(this.salePrice) + 4;
        List<ushort>.Enumerator enumerator = this.itemIdList.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            ushort current = enumerator.Current;
            messageLength += Serializer.GetUShortLength(current);
          }
        } finally {
          enumerator.Dispose();
        }
        return messageLength + Serializer.GetLongLength(this.startDateTime) + Serializer.GetLongLength(this.endDateTime);
      }

      public override void Save(BinaryWriter stream) {
        if (!this.bSubMessageFlag)
          stream.Write(IPAddress.HostToNetworkOrder(20754698));
        Serializer.SaveInt(stream, this.resultCode);
        Serializer.SaveUInt(stream, this.orgPrice);
        Serializer.SaveUInt(stream, this.salePrice);
        // The count precedes the items so that Load knows how many ushorts to read before the two
        // timestamps.
        stream.Write(IPAddress.HostToNetworkOrder(this.itemIdList.Count));
        List<ushort>.Enumerator enumerator = this.itemIdList.GetEnumerator();
        try {
          while (enumerator.MoveNext()) {
            ushort current = enumerator.Current;
            Serializer.SaveUShort(stream, current);
          }
        } finally {
          enumerator.Dispose();
        }
        Serializer.SaveLong(stream, this.startDateTime);
        Serializer.SaveLong(stream, this.endDateTime);
      }

      public override void Load(BinaryReader stream) {
        if (!this.bSubMessageFlag && IPAddress.NetworkToHostOrder(stream.ReadInt32()) != 20754698)
          throw new RENVIVIAException("RES_V180_GiftBoxInfo.Load() - Invalid message identifier");
        this.resultCode = Serializer.LoadInt(stream);
        this.orgPrice = Serializer.LoadUInt(stream);
        this.salePrice = Serializer.LoadUInt(stream);
        // Cleared before filling so that a reused instance does not append to its previous item
        // list.
        this.itemIdList.Clear();
        // A count of zero or less skips the loop, leaving the list empty and moving straight to
        // the timestamps.
        int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int index = 0; index < count; ++index) {
          ushort itemId = Serializer.LoadUShort(stream);
          this.itemIdList.Add(itemId);
        }
        // The timestamps follow the items, so they are read correctly only if the count matched
        // the number of items written.
        this.startDateTime = Serializer.LoadLong(stream);
        this.endDateTime = Serializer.LoadLong(stream);
      }

      public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
      }

      public override bool GetSubMessageFlag() {
        return this.bSubMessageFlag;
      }
}
