/*
 * Serializes a request for one page of friend requests: userNo as a long, followed by currPage as
 * a short. Save and Load keep that field order, and GetLength adds the sizes in the same order.
 * Unless the sub-message flag is set, the message ID comes first as a big-endian int. The reader
 * must use the same flag as the writer, or every field offset shifts by the header.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class REQ_FriendRequestList : IMessage
    {
        /// <summary>
        /// The value 10090 is one below RES_FriendRequestList's 10091.
        /// </summary>
        public const int nMsgID = 10090;
        private bool bSubMessageFlag;

        public long userNo;
        /// <summary>
        /// Stored as a short, so the largest page number this request can carry is 32767.
        /// </summary>
        public short currPage;

        public REQ_FriendRequestList()
        {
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

            length += Serializer.GetLongLength(userNo);
            length += Serializer.GetShortLength(currPage);

            return length;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }

            Serializer.SaveLong(stream, userNo);
            Serializer.SaveShort(stream, currPage);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // On an ID mismatch, Load throws before touching userNo or currPage, so both
                // fields keep their earlier values.
                int readNMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 
                if (readNMsgID != nMsgID)
                {
                    throw new RENVIVIAException("REQ_FriendRequestList.Load() - Invalid message identifier");
                }
            }

            userNo = Serializer.LoadLong(stream);
            currPage = Serializer.LoadShort(stream);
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
