using System.Collections.Generic;

namespace RENVIVIA
{
    public class ResponseModel
    {
        /// <summary>
        /// 1. 类型    协议ID    N
        /// </summary>
        public string id;

        /// <summary>
        /// 协议数据流，包含多个协议
        /// </summary>
        public List<byte[]> arrStream;

        /// <summary>
        /// 11. 类型    异常码    n 
        /// </summary>
        public string errorCode;

        /// <summary>
        /// 12. 类型    异常信息        n 
        /// </summary>
        public string errorMessage;

        /// <summary>
        /// 14类型    事务ID    V(1-20) 
        /// </summary>
        public long txid;
        /// <summary>
        /// The list starts empty, never null, so callers can add streams directly.
        /// </summary>
        public ResponseModel() { arrStream = new List<byte[]>(); }
    }
}
