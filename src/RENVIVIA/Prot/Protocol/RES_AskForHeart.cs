/*
 * Serializes the reply to an ask-for-heart request: an int error code followed by a long friendNo.
 * Save writes both fields every time. Load always consumes friendNo from the stream, but it stores
 * the value only when error is zero. The leading message ID is written big-endian and verified on
 * load unless the sub-message flag is set.
 */
using System.IO;
using RENVIVIA;
using RENVIVIA.Prot.Protocol;
using RENVIVIA.Translator;

namespace RENVIVIA.Prot.Protocol
{
    public sealed class RES_AskForHeart : IMessage
    {
        /// <summary>
        /// The value 10071 is one above REQ_AskForHeart's 10070.
        /// </summary>
        public const int nMsgID = 10071;
        private bool bSubMessageFlag;

        /// <summary>
        /// Zero is the only value for which Load copies the received friendNo into the field.
        /// </summary>
        public int error;
        public long friendNo;

        public RES_AskForHeart()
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

            // friendNo is always counted here, matching Save and Load.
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
                    throw new RENVIVIAException("RES_AskForHeart.Load() - Invalid message identifier");
                }
            }

            error = Serializer.LoadInt(stream);
            // Reading into a local first moves the stream past friendNo whatever error holds.
            // Anything a caller reads next from the same stream therefore starts after this
            // message.
            long loadedFriendNo = Serializer.LoadLong(stream);
            // After a nonzero error friendNo keeps its earlier value; check error before using
            // it.
            if (error != 0) return;
            friendNo = loadedFriendNo;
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
