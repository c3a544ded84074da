/*
 * Serializes an ask-for-heart request, which carries two longs, userNo then friendNo, to and from
 * a binary stream. GetLength, Save and Load all walk the same field order. Each of them treats the
 * leading message ID the same way, and the sub-message flag decides whether that ID is present.
 * The ID is passed through IPAddress.HostToNetworkOrder, so it is big-endian on the wire whatever
 * the host byte order is.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class REQ_AskForHeart : IMessage
    {
        /// <summary>
        /// This is the ID that Load compares against. Its value, 10070, is one below
        /// RES_AskForHeart's 10071.
        /// </summary>
        public const int nMsgID = 10070;
        /// <summary>
        /// When true, the ID header is left out of GetLength, Save and Load alike, so the writer
        /// and the reader must set the same value.
        /// </summary>
        private bool bSubMessageFlag;

        public long userNo;
        public long friendNo;

        public REQ_AskForHeart()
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
                // Converts the header back to host order before comparing. Any other ID throws
                // RENVIVIAException before userNo or friendNo is read.
                int readNMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 
                if (readNMsgID != nMsgID)
                {
                    throw new RENVIVIAException("REQ_AskForHeart.Load() - Invalid message identifier");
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
