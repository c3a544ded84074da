/*
 * Serializes an add-friend request holding two longs, userNo and then friendNo. The sizes, the
 * writes and the reads all follow that order. The ID is written as a big-endian int ahead of the
 * fields and verified on load, unless the sub-message flag says to omit it. The flag has to match
 * on both ends, because it also changes where the fields start.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class REQ_SendAddFriend : IMessage
    {
        /// <summary>
        /// The value 10100 is one below RES_SendAddFriend's 10101.
        /// </summary>
        public const int nMsgID = 10100;
        private bool bSubMessageFlag;

        public long userNo;
        public long friendNo;

        public REQ_SendAddFriend()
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
                // Only added when Save will actually write the header, so the result tracks the
                // bytes Save produces.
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
                // A wrong ID throws RENVIVIAException, leaving userNo and friendNo unchanged.
                int readNMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32()); 
                if (readNMsgID != nMsgID)
                {
                    throw new RENVIVIAException("REQ_SendAddFriend.Load() - Invalid message identifier");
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
