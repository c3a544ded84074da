namespace RENVIVIA
{
    /// <summary>
    /// Request envelope; the numbered field comments follow the protocol's field order.
    /// </summary>
    public class RequestModel
    {
        /// <summary>
        /// 1. 类型    协议ID    N
        /// </summary>
        public string id;

        /// <summary>
        /// 2. 类型    平台    V(1-3)    int增加
        /// </summary>
        public sbyte os;

        /// <summary>
        /// 3. 类型    主版本号    V(1-3) 
        /// </summary>
        public sbyte major;

        /// <summary>
        /// 4. 类型    次版本号    V(1-3) 
        /// </summary>
        public sbyte minor;

        /// <summary>
        /// 5. 类型    Build版本号        V(1-3) 
        /// </summary>
        public sbyte build;

        /// <summary>
        /// 6. 类型    当前语言环境    V(5) 
        /// </summary>
        public string countryCode;

        /// <summary>
        /// 8. 类型    用户周期 ID    V(1-10) 
        /// </summary>
        public long userNo;

        /// <summary>
        /// 单个或多个协议数据流
        /// </summary>
        public byte[] streams;

        /// <summary>
        /// 14类型    事务ID    V(1-20)
        /// </summary>
        public long txid;
    }
}
