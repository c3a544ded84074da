/*
 * Defines a request and reply pair for querying an order. REQ_Query_Order carries a user number,
 * an order number and a reward type. RES_Query_Order carries the order's goods ID and count, a
 * status, an error code and two ruby counts. GetLength, Save and Load in each class must handle
 * the same fields in the same order. All three methods add, write or check the message ID header
 * only when the sub-message flag is clear. Both types are exposed to Lua through xLua attributes.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;
using XLua;

namespace SelneRo.Logic
{
    /// <summary>
    /// 查询充值订单
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]

    public sealed class REQ_Query_Order : IMessage
    {
        /// <summary>
        /// Save writes this as the header and Load compares the incoming header against it, so
        /// sender and receiver must use the same value.
        /// </summary>
        public const int nMsgID = 39948407;
        /// <summary>
        /// False by default, so a new instance writes and expects the ID header.
        /// SetSubMessageFlag(true) drops the header from GetLength, Save and Load together.
        /// </summary>
        private bool bSubMessageFlag = false;
        public long userNo;
        public long orderNo;
        /// <summary>
        /// Sent as its int value. Load casts any int back without error, even one that matches no
        /// named member.
        /// </summary>
        public CommonRewardType itemType;     //道具类型


        #region Method
        public override int GetID()
        {
            
            return nMsgID;
        }

        public override int GetLength()
        {
            
            int nLength = 0;
            // The header counts toward the length only in this case, matching the branch in Save.
            if (!bSubMessageFlag)
            {
                nLength += Serializer.GetIntLength(nMsgID); //nMsgID
            }
            // The order here must mirror Save and Load: userNo, orderNo, then itemType.
            nLength += Serializer.GetLongLength(userNo);
            nLength += Serializer.GetLongLength(orderNo);
            nLength += Serializer.GetIntLength((int)itemType);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            
            if (!bSubMessageFlag)
            {
                // HostToNetworkOrder swaps the int, and BinaryWriter writes little-endian, so on a
                // little-endian host the ID bytes go out big-endian.
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream, userNo);
            Serializer.SaveLong(stream, orderNo);
            Serializer.SaveInt(stream, (int)itemType);
        }

        public override void Load(BinaryReader stream)
        {
            
            if (!bSubMessageFlag)
            {
                // Undoes the swap done in Save. If the ID belongs to another message, this throws
                // before any field is read.
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("REQ_Query_Order.Load() - Invalid message identifier");
            }
            // Fields are read in the exact order Save wrote them; reading them out of order would
            // shift every later field.
            userNo = Serializer.LoadLong(stream);
            orderNo = Serializer.LoadLong(stream);
            itemType = (CommonRewardType)Serializer.LoadInt(stream);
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
    /// 充值商品信息返回
    /// </summary>
    [Hotfix]
    [LuaCallCSharp]
    [HotfixDelegate]
    public sealed class RES_Query_Order : IMessage
    {
        /// <summary>
        /// The reply's header value, checked by Load the same way as the request's ID.
        /// </summary>
        public const int nMsgID = 72517989;
        private bool bSubMessageFlag = false;
        public long orderNo;                    //订单ID
        public string goodsID;                    //商品ID
        public int goodsCount;                    //商品数量
        public int status;                      //当前订单状态
        public int errCode;
        public int getRubbyCount;
        public int rubbyCount;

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
            nLength += Serializer.GetLongLength(orderNo);
            // The goodsID length uses the same utf-8 encoding as Save and Load, so all three calls
            // must change together.
            nLength += Serializer.GetStringLength(goodsID, "utf-8");
            nLength += Serializer.GetIntLength(goodsCount);
            nLength += Serializer.GetIntLength(status);
            nLength += Serializer.GetIntLength(errCode);
            nLength += Serializer.GetIntLength(getRubbyCount);
            nLength += Serializer.GetIntLength(rubbyCount);
            return nLength;
        }

        public override void Save(BinaryWriter stream)
        {
            
            if (!bSubMessageFlag)
            {
                stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
            }
            Serializer.SaveLong(stream, orderNo);
            // The encoding passed here must match the one given to LoadString, or the text will
            // not read back unchanged.
            Serializer.SaveString(stream, goodsID, "utf-8");
            Serializer.SaveInt(stream, goodsCount);
            Serializer.SaveInt(stream, status);
            Serializer.SaveInt(stream, errCode);
            Serializer.SaveInt(stream, getRubbyCount);
            Serializer.SaveInt(stream, rubbyCount);
        }

        public override void Load(BinaryReader stream)
        {
            
            if (!bSubMessageFlag)
            {
                int nNetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
                if (nNetMsgID != nMsgID)
                    throw new RENVIVIAException("RES_Query_Order.Load() - Invalid message identifier");
            }
            // Read in Save's order: orderNo, goodsID, goodsCount, status, errCode, getRubbyCount,
            // rubbyCount.
            orderNo = Serializer.LoadLong(stream);
            goodsID = Serializer.LoadString(stream, "utf-8");
            goodsCount = Serializer.LoadInt(stream);
            status = Serializer.LoadInt(stream);
            errCode = Serializer.LoadInt(stream);
            getRubbyCount = Serializer.LoadInt(stream);
            rubbyCount = Serializer.LoadInt(stream);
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
