/*
 * Serializes a friend-search request made of two longs, userNo followed by friendNo. The three
 * serialization methods share that order, so changing a field means changing GetLength, Save and
 * Load together. The message ID precedes the fields as a big-endian int and is checked on load.
 * The sub-message flag drops the ID from all three methods.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class REQ_SearchFriend : IMessage
    {
        /// <summary>
        /// The value 10080 is one below RES_SearchFriend's 10081.
        /// </summary>
        public const int nMsgID = 10080;
        private bool bSubMessageFlag;

        public long userNo;
        public long friendNo;

        public REQ_SearchFriend()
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
                // The header counts only when it is written. With the flag set, the length is just
                // the two long lengths.
                length += Serializer.GetIntLength(nMsgID);
            }

            length += Serializer.GetLongLength(userNo);
            length += Serializer.GetLongLength(friendNo);

            return length;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }

            Serializer.SaveLong(stream, userNo);
            Serializer.SaveLong(stream, friendNo);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                // Reads the ID in network order and converts it to host order. A different ID
                // means the stream holds some other message, so Load throws rather than misread
                // the longs.
                int readNMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 
                if (readNMsgID != nMsgID)
                {
                    throw new RENVIVIAException("REQ_SearchFriend.Load() - Invalid message identifier");
                }
            }

            userNo = Serializer.LoadLong(stream);
            friendNo = Serializer.LoadLong(stream);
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
