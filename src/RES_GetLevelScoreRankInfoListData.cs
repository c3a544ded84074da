/*
 * Carries one score ranking row (rank position, player number, name, icon number and score) and
 * serializes it to and from a binary stream. GetLength, Save and Load visit rank, number, name,
 * icon and score in the same order. An optional message ID header, written in network byte order,
 * comes before them. SetSubMessageFlag must hold the same value on both ends before Save or Load,
 * since it controls whether that header exists.
 */
using System.IO;
using System.Net;
using XLua;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_GetLevelScoreRankInfoListData : IMessage
{
    public const int nMsgID = 10043;

    private bool bSubMessageFlag;
    public int rank;
    public long number;
    public string name;
    public int icon;
    public int score;

    public RES_GetLevelScoreRankInfoListData()
    {
        bSubMessageFlag = false;
    }

    /// <summary>
    /// 返回协议唯一标识号
    /// </summary>
    /// <returns>险协议唯一标识号</returns>
    public override int GetID()
    {
        return nMsgID;
    }

    /// <summary>
    /// 返回协议字节流的字节长度
    /// </summary>
    /// <returns>险协议字节流的字节长度</returns>
    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetIntLength(rank);
        nLength += Serializer.GetLongLength(number);
        // name uses the Serializer overload with no encoding argument here and in Save and Load;
        // changing only one of them would let the counted length drift from the written bytes.
        nLength += Serializer.GetStringLength(name);
        nLength += Serializer.GetIntLength(icon);
        nLength += Serializer.GetIntLength(score);
        return nLength;
    }

    /// <summary>
    /// 存储（序列化）协议内容到字节流中
    /// </summary>
    /// <param name="stream">保存协议内容的字节流</param>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveInt(stream, rank);
        Serializer.SaveLong(stream, number);
        Serializer.SaveString(stream, name);
        Serializer.SaveInt(stream, icon);
        Serializer.SaveInt(stream, score);
    }

    /// <summary>
    /// 加载（反序列化）字节流中的内容到协议
    /// </summary>
    /// <param name="stream">读取协议的字节流</param>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A standalone stream must begin with nMsgID. Any other first int throws, and because
            // the check runs first, no field is overwritten.
            int nMsgNum = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgNum != nMsgID)
            {
                throw new RENVIVIAException("RES_GetLevelScoreRankInfoListData.Load() - Invalid message identifier");
            }
        }
        // Fields are read back in the order Save wrote them; inserting or reordering a field on
        // one side misaligns every field after it.
        rank = Serializer.LoadInt(stream);
        number = Serializer.LoadLong(stream);
        name = Serializer.LoadString(stream);
        icon = Serializer.LoadInt(stream);
        score = Serializer.LoadInt(stream);
    }

    /// <summary>
    /// 设置协议是否是属于另一个协议的子协议
    /// </summary>
    /// <param name="bSubMessageFlag">另一个协议的子协议标志</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// 返回协议是否是属于另一个协议的子协议
    /// </summary>
    /// <returns>另一个协议的子协议标志</returns>
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
