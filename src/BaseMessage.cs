/*
 * Base of the message hierarchy: each message writes its integer identifier first, and subclasses
 * call the base Save, Load and GetLength before handling their own fields, so the identifier
 * always leads the record. When the sub-message flag is set, the identifier is neither counted,
 * written nor checked, and only the subclass fields remain. The static helpers route a message
 * through Serializer.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public class BaseMessage : IMessage
{
    #region IMessage similar

    /// <summary>
    /// Zero until a subclass constructor assigns its own identifier; the most derived constructor
    /// runs last, so its value is the one kept.
    /// </summary>
    protected int nMsgID = 0;
    protected bool bSubMessageFlag = false;

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        if (bSubMessageFlag == true)
        {
            return 0;
        }
        else
        {
            return Serializer.GetIntLength(nMsgID);
        }
    }

    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // Written big-endian: HostToNetworkOrder swaps the bytes on little-endian hosts, and
            // Load reverses the swap.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch means the stream holds another message type or is out of step, so loading
            // stops rather than reading fields in the wrong layout.
            if (nMsgID != nLoadMsgID)
            {
				throw new RENVIVIAException(GetName() + ".Load() - Invalid message identifier");
            }
        }
    }

    public override void SetSubMessageFlag(bool bSubMsgFlag)
    {
        bSubMessageFlag = bSubMsgFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }

    #endregion

    #region utility callings

    public static int GetLength(IMessage message)
    {
        return message.GetLength();
    }

    public static void Save(BinaryWriter stream, IMessage message)
    {
        Serializer.SaveMessage(stream, message);
    }

    public static T Load<T>(BinaryReader stream) where T : IMessage, new()
    {
        // The new() constraint lets the caller get a fresh instance without supplying one.
        T message = new T();
        Serializer.LoadMessage(stream, message);
        return message;
    }

    #endregion
}
