/*
 * Carries the server's answer for the level ranking as message 10051. It holds the first-placed
 * player's identity and highest level, the caller's rank, paging values and a page of
 * RES_LevelRankListData rows, each its own message 10052. Load empties lst and then reads as many
 * rows as the count byte says, while GetLength and Save walk whatever lst holds. The same field
 * order runs through all three methods, and setting the sub-message flag removes the 4-byte ID
 * header from each of them.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

using UnityEngine;
using System;

    public sealed class RES_GetLevelRankList : IMessage {
        public const int nMsgID = 10051;

        private Boolean bSubMessageFlag = false;

        public long firstPlayerID;
        public string firstPlayerMid;
        public string firstPlayerName;
        public string firstPlayerHeadIcon;
        /// <summary>
        /// Stored as a short, so a level above 32767 cannot be carried.
        /// </summary>
        public short firstPlayerMaxLevel;
        public int myRank;
        /// <summary>
        /// maxPage and currPage are carried as given, with no range check between them here.
        /// </summary>
        public short maxPage;
        public short currPage;
        /// <summary>
        /// Being a byte, the count can describe 0 to 255 rows. It is the only value Load uses to
        /// decide how many rows follow, so it has to equal lst.Count when the reply is saved.
        /// </summary>
        public byte lstCount;
        /// <summary>
        /// Starts empty, so a new object can be measured and saved with no rows.
        /// </summary>
        public List<RES_LevelRankListData> lst = new List<RES_LevelRankListData>();

        [XLua.DoNotGen]
        public override int GetID() {
            return nMsgID;
        }

        [XLua.DoNotGen]
        public override int GetLength() {
            int nTotalSize = 0;

            // The header counts only when Save will write it, which keeps this sum equal to Save's
            // output.
            if (!this.bSubMessageFlag)
                nTotalSize += Serializer.GetIntLength(nMsgID);

            nTotalSize += Serializer.GetLongLength(this.firstPlayerID);
            nTotalSize += Serializer.GetStringLength(this.firstPlayerMid);
            // firstPlayerMid takes no encoding argument while the name and icon use "utf-8".
            // Whichever form a string uses here must match Save and Load, or the computed size
            // will be off.
            nTotalSize += Serializer.GetStringLength(this.firstPlayerName, "utf-8");
            nTotalSize += Serializer.GetStringLength(this.firstPlayerHeadIcon, "utf-8");
            nTotalSize += Serializer.GetShortLength(this.firstPlayerMaxLevel);
            nTotalSize += Serializer.GetIntLength(this.myRank);
            nTotalSize += Serializer.GetShortLength(this.maxPage);
            nTotalSize += Serializer.GetShortLength(this.currPage);
            nTotalSize += Serializer.GetByteLength(this.lstCount);

            // The result is the header, plus the scalar fields, plus each row's message length.
            // For three rows, three row lengths are added, counted from lst itself rather than
            // from lstCount.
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
            Serializer.SaveShort(stream, this.firstPlayerMaxLevel);
            Serializer.SaveInt(stream, this.myRank);
            Serializer.SaveShort(stream, this.maxPage);
            Serializer.SaveShort(stream, this.currPage);
            // The count goes out before the rows so Load knows how many to read. Save still writes
            // every row in lst, so lstCount must be set to lst.Count first.
            Serializer.SaveByte(stream, this.lstCount);

            foreach (RES_LevelRankListData RESlstItem in this.lst) {
                Serializer.SaveMessage(stream, RESlstItem);
            }
        }

        [XLua.DoNotGen]
        public override void Load(BinaryReader stream) {

            if (!this.bSubMessageFlag) {
                int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

                // A wrong ID aborts the load before any field or the list is changed.
                if (nTempMsgID != nMsgID)
                    throw new RENVIVIAException("RES_GetLevelRankList.Load() - Invalid message identifier");
            }
            this.firstPlayerID = Serializer.LoadLong(stream);
            this.firstPlayerMid = Serializer.LoadString(stream);
            this.firstPlayerName = Serializer.LoadString(stream, "utf-8");
            this.firstPlayerHeadIcon = Serializer.LoadString(stream, "utf-8");
            this.firstPlayerMaxLevel = Serializer.LoadShort(stream);
            this.myRank = Serializer.LoadInt(stream);
            this.maxPage = Serializer.LoadShort(stream);
            this.currPage = Serializer.LoadShort(stream);
            // With a count of zero the loop is skipped and lst stays empty.
            this.lstCount = Serializer.LoadByte(stream);
            this.lst.Clear();
            // With a count of 2, two new rows are read in turn, and lst ends up holding exactly
            // those two.
            for (int i = 0; i < this.lstCount; i++) {
                RES_LevelRankListData RESlstItem = new RES_LevelRankListData();
                Serializer.LoadMessage(stream, RESlstItem);
                // Entries are appended to lst, which is cleared before the loop, so loading twice
                // into the same object does not double the list.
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

    } // class RES_GetLevelRankList

    /// <summary>
    /// One row of the level ranking, holding rank, number, mid, name, icon and highest level. Its
    /// own sub-message flag decides whether ID 10052 is written and checked ahead of the fields.
    /// </summary>
    public sealed class RES_LevelRankListData : IMessage {
        public const int nMsgID = 10052;

        private Boolean bSubMessageFlag = false;

        public int rank;
        public long number;
        public string mid;
        public string name;
        public string iconUrl;
        public short maxLevel;

        [XLua.DoNotGen]
        public override int GetID() {
            return nMsgID;
        }

        [XLua.DoNotGen]
        public override int GetLength() {
            int nTotalSize = 0;

            if (!this.bSubMessageFlag)
                nTotalSize += Serializer.GetIntLength(nMsgID);

            // Field order here, in Save and in Load is rank, number, mid, name, iconUrl, maxLevel.
            // A change to one of the three methods must be made in all of them.
            nTotalSize += Serializer.GetIntLength(this.rank);
            nTotalSize += Serializer.GetLongLength(this.number);
            nTotalSize += Serializer.GetStringLength(this.mid);
            nTotalSize += Serializer.GetStringLength(this.name, "utf-8");
            nTotalSize += Serializer.GetStringLength(this.iconUrl, "utf-8");
            nTotalSize += Serializer.GetShortLength(this.maxLevel);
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
            Serializer.SaveShort(stream, this.maxLevel);
        }

        [XLua.DoNotGen]
        public override void Load(BinaryReader stream) {
            if (!this.bSubMessageFlag) {
                int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

                // This check only runs while the flag is false; with the flag set, reading starts
                // directly at rank.
                if (nTempMsgID != nMsgID)
                    throw new RENVIVIAException("RES_LevelRankListData.Load() - Invalid message identifier");
            }
            this.rank = Serializer.LoadInt(stream);
            this.number = Serializer.LoadLong(stream);
            this.mid = Serializer.LoadString(stream);
            this.name = Serializer.LoadString(stream, "utf-8");
            this.iconUrl = Serializer.LoadString(stream, "utf-8");
            this.maxLevel = Serializer.LoadShort(stream);
        }

        [XLua.DoNotGen]
        public override void SetSubMessageFlag(Boolean bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        [XLua.DoNotGen]
        public override Boolean GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }

    } // class RES_LevelRankListData
