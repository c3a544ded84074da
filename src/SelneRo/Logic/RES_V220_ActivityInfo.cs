/*
 * Defines the messages for fetching activities and marking one as read. REQ_V220_ActivityInfo
 * sends a user number. RES_V220_ActivityInfo returns an int count followed by that many
 * RES_Activity records. REQ_ReadActivity sends a user number and one activity id. RES_Activity is
 * a plain data holder rather than a message; the reply writes its ten fields inline, in one fixed
 * order, not as nested sub-messages. Each message writes its ID header unless its sub-message flag
 * is set, and Load throws RENVIVIAException when the header ID differs.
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
    /// Has no serialization of its own. A new field here reaches the wire only once GetLength, Save
    /// and Load of RES_V220_ActivityInfo all handle it, in the same position.
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]
    public class RES_Activity
    {
        public int activityID;   //活动ID
        public string activityName;      //活动名称
        /// <summary>
        /// The start and end times are sent as longs and are not interpreted anywhere in this file.
        /// </summary>
        public long activityStartTime;    //开始时间
        public long activityEndTime;    //结束时间
        public string activityContent;   //简介
        public bool isRead;     //是否已阅
        public bool isHot;      //是否热门
        /// <summary>
        /// The three picture fields are single bytes, so each holds a value from 0 to 255.
        /// </summary>
        public byte bgID;       //背景大图
        public byte modifiedID; //优化版大图
        public byte pictureID;  //活动小图
    }

    /// <summary>
    /// 请求获取活动信息
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]

    public sealed class REQ_V220_ActivityInfo : IMessage
    {
        public const int nMsgID = 10390;
        private bool bSubMessageFlag = false;
        /// <summary>
        /// The only body field, so a standalone request is the header followed by one long.
        /// </summary>
        public long userNo;     //玩家ID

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
            nLength += Serializer.GetLongLength(userNo);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream, userNo);
        }

        /// <summary>
        /// Throws RENVIVIAException if the header differs from nMsgID. A sub-message has no header, so
        /// nothing is checked then.
        /// </summary>
        public override void Load(BinaryReader stream)
        {
            
            if (!bSubMessageFlag)
            {
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("REQ_V220_ActivityInfo.Load() - Invalid message identifier");
            }
            // Read only after the header check passes, or straight away when the flag marks a
            // sub-message.
            userNo = Serializer.LoadLong(stream);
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
    /// 返回活动信息
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]

    public sealed class RES_V220_ActivityInfo : IMessage
    {
        public const int nMsgID = 10391;
        private bool bSubMessageFlag = false;
        /// <summary>
        /// Sent as an int ahead of the records. Save loops up to lstCount, not up to the list size,
        /// so lstCount must not exceed activityDatalst.Count.
        /// </summary>
        public int lstCount;                                    //活动个数
        public List<RES_Activity> activityDatalst = new List<RES_Activity>();       //活动信息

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
            // GetLength sums every list entry, while Save writes lstCount entries. The length
            // therefore matches the written bytes only when lstCount equals activityDatalst.Count.
            nLength += Serializer.GetIntLength(this.lstCount);  //lstCount
            for (int i = 0; i < activityDatalst.Count; i++)
            {
                // Each record counts ten fields; only the two strings vary in size, according to
                // their utf-8 content.
                nLength += Serializer.GetIntLength(activityDatalst[i].activityID);       //activityID
                nLength += Serializer.GetStringLength(activityDatalst[i].activityName, "utf-8");     //activityName
                nLength += Serializer.GetLongLength(activityDatalst[i].activityStartTime);   //activityStartTime
                nLength += Serializer.GetLongLength(activityDatalst[i].activityEndTime);     //activityEndTime
                nLength += Serializer.GetStringLength(activityDatalst[i].activityContent, "utf-8");        //activityContent
                nLength += Serializer.GetBooleanLength(activityDatalst[i].isRead);       //isRead
                nLength += Serializer.GetBooleanLength(activityDatalst[i].isHot);        //isHot
                nLength += Serializer.GetByteLength(activityDatalst[i].bgID);        //bgID
                nLength += Serializer.GetByteLength(activityDatalst[i].modifiedID);  //modifiedID
                nLength += Serializer.GetByteLength(activityDatalst[i].pictureID);   //pictureID
            }
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveInt(stream, lstCount);
            // Writes each record's fields in the order GetLength counts them and Load reads them:
            // id, name, start, end, content, two flags, then three picture bytes.
            for (int i = 0; i < lstCount; i++)
            {
                Serializer.SaveInt(stream, activityDatalst[i].activityID);
                Serializer.SaveString(stream, activityDatalst[i].activityName, "utf-8");
                Serializer.SaveLong(stream, activityDatalst[i].activityStartTime);
                Serializer.SaveLong(stream, activityDatalst[i].activityEndTime);
                Serializer.SaveString(stream, activityDatalst[i].activityContent, "utf-8");
                Serializer.SaveBoolean(stream, activityDatalst[i].isRead);
                Serializer.SaveBoolean(stream, activityDatalst[i].isHot);
                Serializer.SaveByte(stream, activityDatalst[i].bgID);
                Serializer.SaveByte(stream, activityDatalst[i].modifiedID);
                Serializer.SaveByte(stream, activityDatalst[i].pictureID);
            }
        }

        public override void Load(BinaryReader stream)
        {
            
            if (!bSubMessageFlag)
            {
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("RES_V220_ActivityInfo.Load() - Invalid message identifier");
            }
            // The count read here drives the loop. For example, a count of 2 reads two full
            // ten-field records, while zero or a negative count reads none.
            lstCount = Serializer.LoadInt(stream);
            for (int i = 0; i < lstCount; i++)
            {
                // A new RES_Activity for each record. Records are appended to whatever
                // activityDatalst already holds.
                RES_Activity tmpValue = new RES_Activity();
                tmpValue.activityID = Serializer.LoadInt(stream);
                // Each field is logged right after it is read, so the log shows how far parsing
                // got if a later read throws.
                Logger.Log("activityID ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.activityID);
                tmpValue.activityName = Serializer.LoadString(stream, "utf-8");
                Logger.Log("activityName ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.activityName);
                tmpValue.activityStartTime = Serializer.LoadLong(stream);
                Logger.Log("activityStartTime ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.activityStartTime);
                tmpValue.activityEndTime = Serializer.LoadLong(stream);
                Logger.Log("activityEndTime ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.activityEndTime);
                tmpValue.activityContent = Serializer.LoadString(stream, "utf-8");
                Logger.Log("activityContent ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.activityContent);
                tmpValue.isRead = Serializer.LoadBoolean(stream);
                Logger.Log("isRead ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.isRead);
                tmpValue.isHot = Serializer.LoadBoolean(stream);
                Logger.Log("isHot ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.isHot);
                tmpValue.bgID = Serializer.LoadByte(stream);
                Logger.Log("bgID ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.bgID);
                tmpValue.modifiedID = Serializer.LoadByte(stream);
                Logger.Log("modifiedID ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.modifiedID);
                tmpValue.pictureID = Serializer.LoadByte(stream);
                Logger.Log("pictureID ^^^^^^^^^^^^^^^^^^^^^^^" + tmpValue.pictureID);
                activityDatalst.Add(tmpValue);
            }
        }

        /// <summary>
        /// Must be set before GetLength, Save or Load, since all three branch on it.
        /// </summary>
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
    /// 标记已阅
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]

    public sealed class REQ_ReadActivity : IMessage
    {
        public const int nMsgID = 10290;
        /// <summary>
        /// Has no access modifier, so it is private, like the flags in the other classes.
        /// </summary>
        bool bSubMessageFlag = false;
        public long userNo;     //玩家ID
        public int id;     //活动ID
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
            // The body is userNo followed by id, in the same order Save writes them and Load reads
            // them.
            nLength += Serializer.GetLongLength(userNo);
            nLength += Serializer.GetIntLength(id);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream, userNo);
            Serializer.SaveInt(stream, id);
        }

        public override void Load(BinaryReader stream)
        {
            
            if (!bSubMessageFlag)
            {
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("REQ_ReadActivity.Load() - Invalid message identifier");
            }
            userNo = Serializer.LoadLong(stream);
            // The activity id is read last; nothing follows it in this message.
            id = Serializer.LoadInt(stream);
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
