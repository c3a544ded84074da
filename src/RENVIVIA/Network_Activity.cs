/*
 * Defines the request and response messages for the friend-invitation activity: opening its page,
 * claiming an invite reward and sending thanks. Each class reports its ID and writes an optional
 * big-endian int ID header followed by its fields. It reads them back in the same order and throws
 * RENVIVIAException when the header does not match. Each response ID here is its request's ID plus
 * one. The open response is the only one with structure: two lists, each prefixed by a one-byte
 * count, with the reward list sorted by inviteValue after loading, then four scalar fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XLua;
using RENVIVIA.Translator;

namespace RENVIVIA
{
    /// <summary>
    /// XLua's Hotfix attribute marks the class so its methods can be replaced from Lua at run time.
    /// The request has no fields, so only the header is ever sent.
    /// </summary>
    [Hotfix]
    public sealed class REQ_FriendInvitationOpen : IMessage
    {
        public override int GetID()
        {
            return REQ_FriendInvitationOpen.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            // With the sub-message flag set, the length is zero, since there is no payload.
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(REQ_FriendInvitationOpen.nMsgID);
            }
            
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                // 11200 is 0x2BC0, which a little-endian host writes as the bytes 00 00 2B C0.
                stream.Write(IPAddress.HostToNetworkOrder(REQ_FriendInvitationOpen.nMsgID));
            }

        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                // When the flag is clear, the next 4 bytes must be this ID, so a stream already
                // positioned past the header needs the flag set first.
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nID != nMsgID)
                    throw new RENVIVIAException("REQ_FriendInvitationOpen.Load() - Invalid message identifier");
            }

        }

        public REQ_FriendInvitationOpen()
        {
            bSubMessageFlag = false;
        }

        public const int nMsgID = 11200;

        /// <summary>
        /// When this is true, GetLength, Save and Load all skip the 4-byte ID, so the writing and
        /// reading sides must agree on it.
        /// </summary>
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

    /// <summary>
    /// Response to opening the friend-invitation page: two byte-counted lists, then maxInviteNum,
    /// startDate, endDate and bShowGanEn.
    /// </summary>
    [Hotfix]
    public sealed class RES_FriendInvitationOpen : IMessage
    {
        public override int GetID()
        {
            return RES_FriendInvitationOpen.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(RES_FriendInvitationOpen.nMsgID);
            }
            
            return nLength;
        }

        /// <summary>
        /// The optional ID is written with IPAddress while the body uses Serializer, so the header
        /// is big-endian whatever Serializer does.
        /// </summary>
        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(RES_FriendInvitationOpen.nMsgID));
            }
            // The count is stored as one byte, so each list must hold at most 255 beans for Load
            // to read back the same number. Each bean then writes its own fields.
            Serializer.SaveByte(stream, (byte)friendInviteRewardReceiveBeanList.Count);
            foreach (FriendInviteRewardReceiveBean bean in friendInviteRewardReceiveBeanList)
            {
                bean.Save(stream);
            }
            Serializer.SaveByte(stream, (byte)friendInviteRewardBeanList.Count);
            foreach (FriendInviteRewardBean bean in friendInviteRewardBeanList)
            {
                bean.Save(stream);
            }
            // The scalars follow both lists, so their offset depends on every bean's serialized
            // size.
            Serializer.SaveInt(stream, maxInviteNum);
            Serializer.SaveLong(stream, startDate);
            Serializer.SaveLong(stream, endDate);
            Serializer.SaveBoolean(stream, bShowGanEn);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nID != nMsgID)
                    throw new RENVIVIAException("RES_FriendInvitationOpen.Load() - Invalid message identifier");
            }
            
            
            // Lists are cleared before refilling, so loading into a reused instance replaces
            // earlier contents instead of appending. A count of zero leaves the list empty and
            // moves straight to the next count byte.
            byte num = Serializer.LoadByte(stream);
            friendInviteRewardReceiveBeanList.Clear();
            for (int i = 0; i < num; i++)
            {
                // A fresh bean is created for each entry, so list elements never share state.
                FriendInviteRewardReceiveBean friendInviteRewardReceiveBean = new FriendInviteRewardReceiveBean();
                friendInviteRewardReceiveBean.Load(stream);
                friendInviteRewardReceiveBeanList.Add(friendInviteRewardReceiveBean);
            }
            
            // num is reused for the second list's count, which is read only after every receive
            // bean has consumed its bytes.
            num = Serializer.LoadByte(stream);
            friendInviteRewardBeanList.Clear();
            for (int j = 0; j < num; j++)
            {
                FriendInviteRewardBean friendInviteRewardBean = new FriendInviteRewardBean();
                friendInviteRewardBean.Load(stream);
                friendInviteRewardBeanList.Add(friendInviteRewardBean);
            }
            // Orders rewards by ascending inviteValue: values 10, 3, 5 become 3, 5, 10. List.Sort
            // is not stable, so beans with equal inviteValue may end up in any relative order. The
            // receive list is left in received order.
            friendInviteRewardBeanList.Sort(delegate (FriendInviteRewardBean d1, FriendInviteRewardBean d2)
            {
                if (d1.inviteValue < d2.inviteValue)
                {
                    return -1;
                }

                if (d1.inviteValue > d2.inviteValue)
                {
                    return 1;
                }
                
                return 0;
            });
            
            // These are read only after both lists, matching the order in Save.
            maxInviteNum = Serializer.LoadInt(stream);
            startDate = Serializer.LoadLong(stream);
            endDate = Serializer.LoadLong(stream);
            bShowGanEn = Serializer.LoadBoolean(stream);

        }

        /// <summary>
        /// Both lists are created here, so Save and Load can run on a new instance, and an unfilled
        /// response saves two zero counts.
        /// </summary>
        public RES_FriendInvitationOpen()
        {
            friendInviteRewardReceiveBeanList = new List<FriendInviteRewardReceiveBean>();
            friendInviteRewardBeanList = new List<FriendInviteRewardBean>();
            bSubMessageFlag = false;
        }

        public const int nMsgID = 11201;

        private bool bSubMessageFlag;
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }

        /// <summary>
        /// Filled by Load in stream order; Save writes its Count as a single byte ahead of the
        /// beans.
        /// </summary>
        public List<FriendInviteRewardReceiveBean> friendInviteRewardReceiveBeanList;
        /// <summary>
        /// After Load this is sorted by ascending inviteValue.
        /// </summary>
        public List<FriendInviteRewardBean> friendInviteRewardBeanList;
        public int maxInviteNum;
        /// <summary>
        /// startDate and endDate travel as 64-bit longs through Serializer, startDate first.
        /// </summary>
        public long startDate;
        public long endDate;
        public bool bShowGanEn;
    }

    [Hotfix]
    public sealed class REQ_FriendInvitationReceive : IMessage
    {
        public override int GetID()
        {
            return REQ_FriendInvitationReceive.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(REQ_FriendInvitationReceive.nMsgID);
            }
            
            // The payload is a long then an int, in the same order as in Save and Load.
            nLength += Serializer.GetLongLength(friend_no);
            nLength += Serializer.GetIntLength(friend_value);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(REQ_FriendInvitationReceive.nMsgID));
            }
            
            // friend_no goes first, then friend_value; Load reads them in the same order, so
            // swapping either side shifts every following byte.
            Serializer.SaveLong(stream, friend_no);
            
            Serializer.SaveInt(stream, friend_value);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nID != nMsgID)
                    throw new RENVIVIAException("REQ_FriendInvitationOpen.Load() - Invalid message identifier");
            }
            // Fields are read only after the header check passes, so a wrong ID throws before any
            // field changes.
            friend_no = Serializer.LoadLong(stream);
            friend_value = Serializer.LoadInt(stream);
        }

        public REQ_FriendInvitationReceive()
        {
            bSubMessageFlag = false;
        }

        public const int nMsgID = 11210;

        private bool bSubMessageFlag;
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }

        /// <summary>
        /// friend_no is 64-bit and friend_value is 32-bit on the wire.
        /// </summary>
        public long friend_no;
        public int friend_value;
    }

    /// <summary>
    /// Response to the reward claim: nErrCode after the optional ID.
    /// </summary>
    [Hotfix]
    public sealed class RES_FriendInvitationReceive : IMessage
    {
        public override int GetID()
        {
            return RES_FriendInvitationReceive.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(RES_FriendInvitationReceive.nMsgID);
            }
            
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(RES_FriendInvitationReceive.nMsgID));
            }
            // The error code follows the header directly and is written even when the flag is set.
            Serializer.SaveInt(stream, nErrCode);
        }

        public override void Load(BinaryReader stream)
        {
            if(!bSubMessageFlag)
            {
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if(nID != nMsgID)
                    throw new RENVIVIAException("RES_FriendInvitationOpen.Load() - Invalid message identifier");
            }

            // nErrCode is the whole payload. On a mismatched ID it keeps its previous value,
            // because the throw comes first.
            nErrCode = Serializer.LoadInt(stream);

        }

        public RES_FriendInvitationReceive()
        {
            bSubMessageFlag = false;
        }

        public const int nMsgID = 11211;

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

    [Hotfix]
    public sealed class REQ_ThankFriendInvitation : IMessage
    {
        public override int GetID()
        {
            return REQ_ThankFriendInvitation.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(REQ_ThankFriendInvitation.nMsgID);
            }
            // The only payload is the 64-bit id.
            nLength += Serializer.GetLongLength(id);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(REQ_ThankFriendInvitation.nMsgID));
            }

            // id is written after the optional header with Serializer.SaveLong and read back with
            // LoadLong.
            Serializer.SaveLong(stream, id);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nID != nMsgID)
                    throw new RENVIVIAException("REQ_FriendInvitationOpen.Load() - Invalid message identifier");
            }
            id = Serializer.LoadLong(stream);
        }

        public REQ_ThankFriendInvitation()
        {
            bSubMessageFlag = false;
        }

        public const int nMsgID = 11220;

        private bool bSubMessageFlag;
        public override void SetSubMessageFlag(bool bSubMessageFlag)
        {
            this.bSubMessageFlag = bSubMessageFlag;
        }

        public override bool GetSubMessageFlag()
        {
            return this.bSubMessageFlag;
        }

        public long id;
    }

    /// <summary>
    /// Response to the thank request: nErrCode after the optional ID.
    /// </summary>
    [Hotfix]
    public sealed class RES_ThankFriendInvitation : IMessage
    {
        public override int GetID()
        {
            return RES_ThankFriendInvitation.nMsgID;
        }

        public override int GetLength()
        {
            int nLength = 0;
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(RES_ThankFriendInvitation.nMsgID);
            }

            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(RES_ThankFriendInvitation.nMsgID));
            }
            // Same layout as the receive response: an optional header, then one int error code.
            Serializer.SaveInt(stream, nErrCode);
        }

        public override void Load(BinaryReader stream)
        {
            if (!bSubMessageFlag)
            {
                int nID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nID != nMsgID)
                    throw new RENVIVIAException("RES_FriendInvitationOpen.Load() - Invalid message identifier");
            }

            nErrCode = Serializer.LoadInt(stream);
        }

        public RES_ThankFriendInvitation()
        {
            bSubMessageFlag = false;
        }

        /// <summary>
        /// 11221 pairs with the request's 11220.
        /// </summary>
        public const int nMsgID = 11221;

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
