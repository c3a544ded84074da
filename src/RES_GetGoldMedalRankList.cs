/*
 * Carries the server's answer for the gold medal ranking as message 10481: a summary of the
 * first-placed player, the caller's own rank, paging values and one page of entries. Each entry is
 * an RES_GoldMedalRankListData with its own ID 10482, written and read through Serializer's
 * message helpers inside the parent's loop. Save emits the optional header, the scalar fields, the
 * lstCount byte and then every element of lst. Load reads the same sequence and uses the count
 * byte to know how many entries follow, so the count and the list must agree for a written reply
 * to load back the same.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

using UnityEngine;
using System;

    public sealed class RES_GetGoldMedalRankList : IMessage {
        public const int nMsgID = 10481;

        private Boolean bSubMessageFlag = false;

        public long firstPlayerID;
        public string firstPlayerMid;
        public string firstPlayerName;
        public string firstPlayerHeadIcon;
        public short firstPlayerGoldCount;
        public int myRank;
        public short maxPage;
        public short currPage;
        /// <summary>
        /// Being a byte, the count can describe 0 to 255 entries. Save writes it as given and then
        /// writes every element of lst, so it must equal lst.Count: with three entries and lstCount
        /// 3, Load reads back exactly three.
        /// </summary>
        public byte lstCount;
        /// <summary>
        /// Starts empty, so GetLength and Save work on a new object before any entry is added,
        /// producing no entry bytes.
        /// </summary>
        public List<RES_GoldMedalRankListData> lst = new List<RES_GoldMedalRankListData>();

        [XLua.DoNotGen]
        public override int GetID() {
            return nMsgID;
        }

        [XLua.DoNotGen]
        public override int GetLength() {
            int nTotalSize = 0;

            if (!this.bSubMessageFlag)
                nTotalSize += Serializer.GetIntLength(nMsgID);

            nTotalSize += Serializer.GetLongLength(this.firstPlayerID);
            // firstPlayerMid is handled without an encoding argument while the name and icon pass
            // "utf-8". Each string must use the same form in all three methods, or GetLength will
            // disagree with what Save writes.
            nTotalSize += Serializer.GetStringLength(this.firstPlayerMid);
            nTotalSize += Serializer.GetStringLength(this.firstPlayerName, "utf-8");
            nTotalSize += Serializer.GetStringLength(this.firstPlayerHeadIcon, "utf-8");
            nTotalSize += Serializer.GetShortLength(this.firstPlayerGoldCount);
            nTotalSize += Serializer.GetIntLength(this.myRank);
            nTotalSize += Serializer.GetShortLength(this.maxPage);
            nTotalSize += Serializer.GetShortLength(this.currPage);
            nTotalSize += Serializer.GetByteLength(this.lstCount);

            // Sums over the entries actually in lst rather than lstCount, matching what Save
            // writes.
            for (int i = 0; i < this.lst.Count; i++) {
                nTotalSize += Serializer.GetMessageLength(this.lst[i]);
            }
            return nTotalSize;
        }

        [XLua.DoNotGen]
        public override void Save(BinaryWriter stream) {
            if (!this.bSubMessageFlag)
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveLong(stream, this.firstPlayerID);
            Serializer.SaveString(stream, this.firstPlayerMid);
            Serializer.SaveString(stream, this.firstPlayerName, "utf-8");
            Serializer.SaveString(stream, this.firstPlayerHeadIcon, "utf-8");
            Serializer.SaveShort(stream, this.firstPlayerGoldCount);
            Serializer.SaveInt(stream, this.myRank);
            Serializer.SaveShort(stream, this.maxPage);
            Serializer.SaveShort(stream, this.currPage);
            Serializer.SaveByte(stream, this.lstCount);

            foreach (RES_GoldMedalRankListData RESlstItem in this.lst) {
                Serializer.SaveMessage(stream, RESlstItem);
            }
        }

        [XLua.DoNotGen]
        public override void Load(BinaryReader stream) {

            if (!this.bSubMessageFlag) {
                int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

                // A wrong ID aborts the load before any field is assigned.
                if (nTempMsgID != nMsgID)
                    throw new RENVIVIAException("RES_GetGoldMedalRankList.Load() - Invalid message identifier");
            }
            this.firstPlayerID = Serializer.LoadLong(stream);
            this.firstPlayerMid = Serializer.LoadString(stream);
            this.firstPlayerName = Serializer.LoadString(stream, "utf-8");
            this.firstPlayerHeadIcon = Serializer.LoadString(stream, "utf-8");
            this.firstPlayerGoldCount = Serializer.LoadShort(stream);
            this.myRank = Serializer.LoadInt(stream);
            this.maxPage = Serializer.LoadShort(stream);
            this.currPage = Serializer.LoadShort(stream);
            this.lstCount = Serializer.LoadByte(stream);
            // Reads exactly lstCount entries, each into a new object, in the order Save wrote
            // them; a count of 0 skips the loop. Entries are added to lst as it stands, so an
            // object fresh from construction ends with lstCount entries.
            for (int i = 0; i < this.lstCount; i++) {
                RES_GoldMedalRankListData RESlstItem = new RES_GoldMedalRankListData();
                Serializer.LoadMessage(stream, RESlstItem);
                this.lst.Add(RESlstItem);
            }
        }

        [XLua.DoNotGen]
        public override void SetSubMessageFlag(Boolean bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        [XLua.DoNotGen]
        public override Boolean GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }
    } // class RES_GetGoldMedalRankList

    /// <summary>
    /// One row of the gold medal ranking, holding rank, number, mid, name, icon and gold count. It
    /// follows the same header rule as its parent, with its own sub-message flag deciding whether
    /// ID 10482 precedes the fields.
    /// </summary>
    public sealed class RES_GoldMedalRankListData : IMessage {
        public const int nMsgID = 10482;

        private Boolean bSubMessageFlag = false;

        public int rank;
        public long number;
        public string mid;
        public string name;
        public string iconUrl;
        public short goldCount;

        [XLua.DoNotGen]
        public override int GetID() {
            return nMsgID;
        }

        [XLua.DoNotGen]
        public override int GetLength() {
            int nTotalSize = 0;

            if (!this.bSubMessageFlag)
                nTotalSize += Serializer.GetIntLength(nMsgID);

            // The fields are counted in the same order Save writes and Load reads them: rank,
            // number, mid, name, iconUrl, goldCount.
            nTotalSize += Serializer.GetIntLength(this.rank);
            nTotalSize += Serializer.GetLongLength(this.number);
            nTotalSize += Serializer.GetStringLength(this.mid);
            nTotalSize += Serializer.GetStringLength(this.name, "utf-8");
            nTotalSize += Serializer.GetStringLength(this.iconUrl, "utf-8");
            nTotalSize += Serializer.GetShortLength(this.goldCount);
            return nTotalSize;
        }

        [XLua.DoNotGen]
        public override void Save(BinaryWriter stream) {
            if (!this.bSubMessageFlag)
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveInt(stream, this.rank);
            Serializer.SaveLong(stream, this.number);
            Serializer.SaveString(stream, this.mid);
            Serializer.SaveString(stream, this.name, "utf-8");
            Serializer.SaveString(stream, this.iconUrl, "utf-8");
            Serializer.SaveShort(stream, this.goldCount);
        }

        [XLua.DoNotGen]
        public override void Load(BinaryReader stream) {
            if (!this.bSubMessageFlag) {
                int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

                // This check can only fire while the flag is false, since with the flag set no ID
                // is read at all.
                if (nTempMsgID != nMsgID)
                    throw new RENVIVIAException("RES_GoldMedalRankListData.Load() - Invalid message identifier");
            }
            this.rank = Serializer.LoadInt(stream);
            this.number = Serializer.LoadLong(stream);
            this.mid = Serializer.LoadString(stream);
            this.name = Serializer.LoadString(stream, "utf-8");
            this.iconUrl = Serializer.LoadString(stream, "utf-8");
            this.goldCount = Serializer.LoadShort(stream);
        }

        [XLua.DoNotGen]
        public override void SetSubMessageFlag(Boolean bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        [XLua.DoNotGen]
        public override Boolean GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }

    } // class RES_GoldMedalRankListData
