/*
 * Defines a request that has no body and a reply that carries one utf-8 string. A standalone
 * REQ_Support serializes to its ID header alone. As a sub-message it serializes to nothing.
 * RES_Support adds MaintenanceContent after the header.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

namespace SelneRo.Logic
{
    /// <summary>
    /// 用户请求全屏公告
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]
    public sealed class REQ_Support : IMessage
    {
        public const int nMsgID = 10300;
        private bool bSubMessageFlag = false;

        #region Method
        public override int GetID()
        {
            
            return nMsgID;
        }

        public override int GetLength()
        {
            
            // With the flag set, this returns 0 and Save writes no bytes, so the message is empty
            // on the wire.
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID); //nMsgID
            }
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
        }

        public override void Load(BinaryReader stream)
        {
            
            if (!bSubMessageFlag)
            {
                // Reads four bytes for the ID even though no body follows. A mismatch throws
                // before the caller can use the message.
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("REQ_Support.Load() - Invalid message identifier");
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
        #endregion
    }

    /// <summary>
    /// 返回全屏公告信息
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]

    public sealed class RES_Support : IMessage
    {
        public const int nMsgID = 10301;
        private bool bSubMessageFlag = false;
        public string MaintenanceContent; //维护信息

        #region Method
        public override int GetID()
        {
            
            return nMsgID;
        }

        public override int GetLength()
        {
            
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID); //nMsgID
            }
            // This length depends on MaintenanceContent's current text. The field must therefore
            // be set before GetLength and left unchanged until Save runs.
            nLength += Serializer.GetStringLength(MaintenanceContent, "utf-8");
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveString(stream, MaintenanceContent, "utf-8");
        }

        public override void Load(BinaryReader stream)
        {
            
            if (!bSubMessageFlag)
            {
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("RES_Support.Load() - Invalid message identifier");
            }
            // Overwrites any earlier content with the string, decoded with the same utf-8 encoding
            // Save used.
            MaintenanceContent = Serializer.LoadString(stream, "utf-8");
        }

        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            
            return bSubMessageFlag;
        }
        #endregion
    }
}
