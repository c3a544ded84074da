/*
 * Serializes the reply to an add-friend request: an int error code, then friendNo as a long. Save
 * and GetLength always include both fields. Load, however, stops right after error when it is
 * nonzero. The ID header is written big-endian and checked on load unless the sub-message flag is
 * set.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class RES_SendAddFriend : IMessage
    {
        /// <summary>
        /// The value 10101 is one above REQ_SendAddFriend's 10100.
        /// </summary>
        public const int nMsgID = 10101;
        private bool bSubMessageFlag;

        /// <summary>
        /// Zero is the only value after which Load goes on to read friendNo.
        /// </summary>
        public int error;
        public long friendNo;

        public RES_SendAddFriend()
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

            length += Serializer.GetIntLength(error);
            length += Serializer.GetLongLength(friendNo);

            return length;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
            }

            Serializer.SaveInt(stream, error);
            Serializer.SaveLong(stream, friendNo);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int readNMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 
                if (readNMsgID != nMsgID)
                {
                    throw new RENVIVIAException("RES_SendAddFriend.Load() - Invalid message identifier");
                }
            }

            error = Serializer.LoadInt(stream);
            // With a nonzero error, friendNo is not read and keeps its earlier value, which is 0
            // on a new instance.
            if (error != 0) return;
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
