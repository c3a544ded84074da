/*
 * Builds and parses the request for one page of the level ranking, message 10050. Save writes an
 * optional 4-byte ID header followed by userNo and currPage, and Load reads them back in that
 * order. GetLength adds up the same parts, so a buffer can be sized before Save is called. When
 * the sub-message flag is set, the header is dropped from all three methods at once.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

using UnityEngine;
using System;

    public sealed class REQ_GetLevelRankList : IMessage {
        public const int nMsgID = 10050;

        private Boolean bSubMessageFlag = false;

        public long userNo;
        public short currPage;

        [XLua.DoNotGen]
        public override int GetID() {
            return nMsgID;
        }

        [XLua.DoNotGen]
        public override int GetLength() {
            int nTotalSize = 0;

            if (!this.bSubMessageFlag)
                nTotalSize += Serializer.GetIntLength(nMsgID);

            nTotalSize += Serializer.GetLongLength(this.userNo);
            nTotalSize += Serializer.GetShortLength(this.currPage);
            return nTotalSize;
        }

        [XLua.DoNotGen]
        public override void Save(BinaryWriter stream) {
            if (!this.bSubMessageFlag)
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

            Serializer.SaveLong(stream, this.userNo);
            Serializer.SaveShort(stream, this.currPage);
        }

        [XLua.DoNotGen]
        public override void Load(BinaryReader stream) {
            if (!this.bSubMessageFlag) {
                int nTempMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

                // On a mismatch the exception is thrown before userNo and currPage are read, so
                // they keep their old values, but the four ID bytes have already been consumed
                // from the stream.
                if (nTempMsgID != nMsgID)
                    throw new RENVIVIAException("REQ_GetLevelRankList.Load() - Invalid message identifier");
            }
            this.userNo = Serializer.LoadLong(stream);
            this.currPage = Serializer.LoadShort(stream);
        }

        [XLua.DoNotGen]
        public override void SetSubMessageFlag(Boolean bSubMessageFlag) {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        [XLua.DoNotGen]
        public override Boolean GetSubMessageFlag() {
            return this.bSubMessageFlag;
        }

    } // class REQ_GetLevelRankList
