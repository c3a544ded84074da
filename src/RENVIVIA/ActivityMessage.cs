/*
 * Defines the request and response messages for claiming a daily level reward. Each message can
 * compute its size, write itself to a BinaryWriter and read itself back. The request carries
 * nothing beyond its message ID, and the response adds one error code. Both write a 4-byte
 * big-endian ID first unless the sub-message flag is set. Load rejects a stream whose leading ID
 * differs from the class constant.
 */
using System.IO;
using System.Net;
using XLua;
using RENVIVIA.Translator;

namespace RENVIVIA
{
    [Hotfix]
    public sealed class REQ_DailyLevelRewardReceive : IMessage
    {
        public override int GetID()
        {
            return REQ_DailyLevelRewardReceive.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(REQ_DailyLevelRewardReceive.nMsgID);
            }
            
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                // HostToNetworkOrder swaps the ID to big-endian before BinaryWriter writes it, so
                // on a little-endian host 10930 (0x2AB2) goes out as the bytes 00 00 2A B2.
                stream.Write(IPAddress.HostToNetworkOrder(REQ_DailyLevelRewardReceive.nMsgID));
            }

        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                // A mismatched ID throws after ReadInt32 has already consumed 4 bytes, so the
                // stream is left past the header.
                if(nID != nMsgID)
                    throw new RENVIVIAException("REQ_DailyLevelRewardReceive.Load() - Invalid message identifier");
            }

        }

        public REQ_DailyLevelRewardReceive()
        {
            bSubMessageFlag = false;
        }

        public const int nMsgID = 10930;

        private bool bSubMessageFlag;
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }
    }

    [Hotfix]
    public sealed class RES_DailyLevelRewardReceive : IMessage
    {
        public override int GetID()
        {
            return RES_DailyLevelRewardReceive.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(RES_DailyLevelRewardReceive.nMsgID);
            }
            
            // The error code is counted whether or not the flag is set, because only the ID header
            // is optional.
            nLength += Serializer.GetIntLength(nErrCode);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(RES_DailyLevelRewardReceive.nMsgID));
            }
            
            Serializer.SaveInt(stream, nErrCode);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nID != nMsgID)
                    throw new RENVIVIAException("RES_DailyLevelRewardReceive.Load() - Invalid message identifier");
            }
            
            // The error code goes through Serializer rather than IPAddress, so its byte order is
            // whatever Serializer.LoadInt uses, matching SaveInt in Save.
            nErrCode = Serializer.LoadInt(stream);
        }

        public RES_DailyLevelRewardReceive()
        {
            bSubMessageFlag = false;
        }

        public const int nMsgID = 10931;

        private bool bSubMessageFlag;
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }

        public int nErrCode;
    }
}
