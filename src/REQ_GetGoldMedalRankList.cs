/*
 * Builds and parses the request for one page of the gold medal ranking, sent as message 10480.
 * GetLength, Save and Load each handle the same fields in the same order: an optional 4-byte
 * message ID header, then userNo, then currPage. The sub-message flag is false by default and
 * decides for all three methods whether the header is present. It must hold the same value when
 * the message is measured, written and read, or the byte counts and field positions drift apart.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

using UnityEngine;
using System;

    public sealed class REQ_GetGoldMedalRankList : IMessage {
        public const int nMsgID = 10480;

        private Boolean bSubMessageFlag = false;

        public long userNo;// 用户id
        public short currPage;//当前页码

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

                if (nTempMsgID != nMsgID)
                    throw new RENVIVIAException("REQ_GetGoldMedalRankList.Load() - Invalid message identifier");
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

    } // class REQ_GetGoldMedalRankList
