// The message classes live in several namespaces that their users do not import; these make
// them resolve everywhere, and `Translator.Serializer` outside namespace RENVIVIA.
global using RENVIVIA;
global using RENVIVIA.Protocol;
global using RENVIVIA.Prot.Protocol;
global using XMSG;
global using SelneRo.Logic;
global using Translator = RENVIVIA.Translator;
using System.IO;
using XLua;

namespace RENVIVIA
{
    /// <summary>
    /// Base for network messages; subclasses supply the protocol id and binary serialisation.
    /// </summary>
    public abstract class IMessage
    {
        private string mName;
        [Hotfix]
        protected IMessage()
        {
            mName = string.Empty;
        }

        /// <summary>
        /// 获取消息的协议号
        /// </summary>
        /// <returns>协议号</returns>
        public abstract int GetID();//获取message的ID号


        /// <summary>
        /// 获取data部分消息体的长度
        /// </summary>
        /// <returns></returns>
        public abstract int GetLength();//获取message的长度
        /// <summary>
        /// 将数据存储到二进制流中
        /// </summary>
        /// <param name="Stream"></param>
        public abstract void Save(BinaryWriter Stream);//存储到二进制流中
        /// <summary>
        /// 将数据从二进制流中读取
        /// </summary>
        /// <param name="Stream"></param>
        public abstract void Load(BinaryReader Stream);//从二进制流中读取
        /// <summary>
        /// 表示在一条包中是否包含了多条子消息
        /// </summary>
        /// <param name="bSubMsgFlag">是否包含子消息</param>
        public abstract void SetSubMessageFlag(bool bSubMsgFlag);
        /// <summary>
        /// 判断是否包含了多条子消息
        /// </summary>
        /// <returns></returns>
        public abstract bool GetSubMessageFlag();
        [Hotfix]
        public virtual string GetName()
        {
            // The name is computed lazily from the runtime type, so it is the concrete subclass
            // name.
            if (mName == string.Empty)
            {
                mName = GetType().Name;
            }
            return mName;
        }
    }
}
