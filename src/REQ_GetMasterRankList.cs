/*
 * Builds and parses the request for one page of the master ranking as message 10490, in the same
 * layout as the other ranking requests: an optional 4-byte ID header, then userNo, then currPage.
 * GetLength, Save and Load must list the fields in one order. Adding or reordering a field means
 * changing all three together, because Load reads by position only.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

using UnityEngine;
using System;

    public sealed class REQ_GetMasterRankList : IMessage {
        public const int nMsgID = 10490;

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

            // The header counts only when Save will write it, which keeps the sum equal to the
            // bytes actually emitted.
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
                    throw new RENVIVIAException("REQ_GetMasterRankList.Load() - Invalid message identifier");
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

    } // class REQ_GetMasterRankList
