/*
 * Defines the request and response messages for syncing login data. Neither message carries a
 * payload, so each is just its int ID, or nothing when the sub-message flag is set. Here the ID is
 * written and read through Serializer.SaveInt and LoadInt rather than with IPAddress byte-order
 * conversion, so its wire order is whatever Serializer uses.
 */
using System.IO;
using XLua;
using RENVIVIA.Translator;
// --------------------------------------------------
// 客户端更新游戏数据
// --------------------------------------------------

//------------------------------------------------------------------------------
//                            REQ_SyncLoginData
//------------------------------------------------------------------------------
namespace RENVIVIA
{
    [Hotfix]
    public sealed class REQ_SyncLoginData : IMessage
    {
        public override int GetID()
        {
            return REQ_SyncLoginData.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(REQ_SyncLoginData.nMsgID);
            }

            // Only the optional ID counts toward the length, so the length is zero when the flag
            // is set.
            return nLength;
        }
        
        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }

        public override void Load(BinaryReader LoadStream)
        {
            if (!bSubMessageFlag)
            {
                // Reads the ID with the same Serializer routine that Save uses, and throws
                // RENVIVIAException on any other value, such as 11025 arriving for this request.
                int nID = Serializer.LoadInt(LoadStream);
                if (nID != nMsgID)
                    throw new RENVIVIAException("REQ_SyncLoginData.Load() - Invalid message identifier");
            }
        }

        public override void Save(BinaryWriter saveStream)
        {
            if (!bSubMessageFlag)
            {
                // With the flag set nothing is written, and the stream is left unchanged.
                Serializer.SaveInt(saveStream, REQ_SyncLoginData.nMsgID);
            }
        }

        public REQ_SyncLoginData()
        {
            bSubMessageFlag = false;
        }

        /// <summary>
        /// The response below uses 11025, one above this ID.
        /// </summary>
        public const int nMsgID = 11024;

        private bool bSubMessageFlag;
        /// <summary>
        /// Set this before GetLength, Save or Load, since all three branch on it. If the writer and
        /// reader disagree, the reader either consumes an ID the writer never wrote or leaves one
        /// unread.
        /// </summary>
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    };
};

//------------------------------------------------------------------------------
//                            RES_SyncLoginData
//------------------------------------------------------------------------------
namespace RENVIVIA
{
    [Hotfix]
    public sealed class RES_SyncLoginData : IMessage
    {
        public override int GetID()
        {
            return RES_SyncLoginData.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(RES_SyncLoginData.nMsgID);
            }
            
            return nLength;
        }
        
        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }

        public override void Load(BinaryReader LoadStream)
        {
            if (!bSubMessageFlag)
            {
                // A mismatch throws after the ID has already been consumed from the stream.
                int nID = Serializer.LoadInt(LoadStream);
                if (nID != nMsgID)
                    throw new RENVIVIAException("RES_SyncLoginData.Load() - Invalid message identifier");
            }

        }

        public override void Save(BinaryWriter saveStream)
        {
            if (!bSubMessageFlag)
            {
                // The header is written with Serializer.SaveInt, consistent with Load above.
                Serializer.SaveInt(saveStream, RES_SyncLoginData.nMsgID);
            }

        }

        public RES_SyncLoginData()
        {
            bSubMessageFlag = false;
        }

        public const int nMsgID = 11025;

        private bool bSubMessageFlag;
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }
    };
};
