/*
 * Serializes a reply holding a list of Reward sub-messages, prefixed by a one-byte count. Save
 * writes lstCount and then every entry in packsDatalst. Load reads exactly lstCount entries back.
 * For the reader to stay in step, lstCount must equal packsDatalst.Count before Save.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;
namespace SelneRo.Logic
{
    /// <summary>
    /// 返回信息
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]

    public sealed class RES_Share : IMessage
    {
        public const int nMsgID = 10311;
        private bool bSubMessageFlag = false;
        /// <summary>
        /// A byte, so one message can announce at most 255 rewards.
        /// </summary>
        public byte lstCount;                        //奖品个数
        public List<Reward> packsDatalst = new List<Reward>();       //奖励

        #region Method
        /// <summary>
        /// xLua's BlackList keeps GetID out of the generated Lua bindings, while the class's other
        /// members stay exposed.
        /// </summary>
        [XLua.BlackList]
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
            nLength += Serializer.GetByteLength(this.lstCount);  //lstCount
            for (int i = 0; i < packsDatalst.Count; i++)
            {
                nLength += Serializer.GetMessageLength(packsDatalst[i]);
            }
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveByte(stream, lstCount);
            foreach (var subMsg in packsDatalst)
            {
                Serializer.SaveMessage(stream, subMsg);
            }
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("RES_Share.Load() - Invalid message identifier");
            }
            // Entries are appended to whatever packsDatalst already holds, so a fresh instance
            // gives a list with only the loaded rewards.
            lstCount = Serializer.LoadByte(stream);
            for (int i = 0; i < lstCount; i++)
            {
                // A new Reward for each entry keeps the list items from sharing one instance.
                Reward tmpValue = new Reward();
                Serializer.LoadMessage(stream, tmpValue);
                packsDatalst.Add(tmpValue);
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
}
