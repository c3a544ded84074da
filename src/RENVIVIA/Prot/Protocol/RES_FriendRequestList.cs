/*
 * Serializes one page of friend-request entries: maxPage and currPage as shorts, then a byte
 * count, then that many nested RES_FriendReqListData messages. Save writes lstCount as the count
 * but iterates lst for the entries, and GetLength also sizes from lst. Load, by contrast, relies
 * on lstCount to decide how many entries to read. lstCount must therefore equal lst.Count for a
 * saved message to load back correctly. The leading ID works as in the sibling messages,
 * controlled by the sub-message flag.
 */
using System.Collections.Generic;
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class RES_FriendRequestList : IMessage
    {
        public const int nMsgID = 10091;
        private bool bSubMessageFlag;

        public short maxPage;
        public short currPage;
        /// <summary>
        /// Stored as a byte, so at most 255 entries can be announced. Set it to lst.Count before
        /// calling Save.
        /// </summary>
        public byte lstCount;
        /// <summary>
        /// Load appends to this list and never clears it, so load into a fresh instance. The
        /// constructor creates the list empty.
        /// </summary>
        public List<RES_FriendReqListData> lst;

        public RES_FriendRequestList()
        {
            lst = new List<RES_FriendReqListData>();
            bSubMessageFlag = false;
        }

        public override int GetID()
        {
            return nMsgID;
        }

        public override int GetLength()
        {
            int length = 0;

            if (!bSubMessageFlag)
            {
                length += Serializer.GetIntLength(nMsgID);
            }

            length += Serializer.GetShortLength(maxPage);
            length += Serializer.GetShortLength(currPage);
            // The count is sized separately from the entries. For example, with lstCount 3 and
            // three entries, the total is the header, two shorts, one byte and the three nested
            // message lengths.
            length += Serializer.GetByteLength(lstCount);

            for (int i=0;i<lst.Count;i++)
            {
                length += Serializer.GetMessageLength(lst[i]);
            }

            return length;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }

            Serializer.SaveShort(stream, maxPage);
            Serializer.SaveShort(stream, currPage);
            Serializer.SaveByte(stream, lstCount);
            // Entries are written in list order, which is the order Load adds them back.
            foreach (IMessage obj in lst)
            {
                Serializer.SaveMessage(stream, obj);
            }
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int readNMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 
                if (readNMsgID != nMsgID)
                {
                    throw new RENVIVIAException("RES_FriendRequestList.Load() - Invalid message identifier");
                }
            }

            maxPage = Serializer.LoadShort(stream);
            currPage = Serializer.LoadShort(stream);
            lstCount = Serializer.LoadByte(stream);
            // Reads exactly lstCount entries, each into a new object. With lstCount 0 the loop is
            // skipped and lst keeps whatever it already held.
            for (int i = 0; i < lstCount; i++)
            {
				RES_FriendReqListData obj = new RES_FriendReqListData();
                Serializer.LoadMessage(stream, obj);
                lst.Add(obj);
            }
        }

        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return bSubMessageFlag;
        }
    };
}
