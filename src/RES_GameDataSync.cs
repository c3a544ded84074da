/*
 * Holds three lists of game data records and a registered user count as a response message. Save
 * and Load walk a fixed order: an optional identifier, then each list as an Int32 element count in
 * network byte order followed by its records serialized through the Serializer, then the
 * registered user count. GetLength visits the lists in a different order, but the sum comes out
 * the same. The registered user count is not a field of this message; it lives on the LPCommon
 * instance. Save reads that shared value and Load overwrites it.
 */
using System.Collections.Generic;
using System.IO;

// ReSharper disable once CheckNamespace
public sealed class RES_GameDataSync : RENVIVIA.IMessage
{
    public const int nMsgID = 29079258;
    private bool bSubMessageFlag;

    public List<GameConstValue> constValues;
    public List<ItemGoodsData> itemGoodsDatas;
    public List<HeartGoodsData> heartGoodsDatas;

    public RES_GameDataSync()
    {
        // The lists start empty rather than null, so GetLength and Save work on a fresh instance;
        // an empty list writes just a zero count.
        this.constValues = new List<GameConstValue>();
        this.itemGoodsDatas = new List<ItemGoodsData>();
        this.heartGoodsDatas = new List<HeartGoodsData>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 29079258;
    }

    public override int GetLength()
    {
        int length = 0;
        if (!this.bSubMessageFlag)
        {
            length += RENVIVIA.Translator.Serializer.GetIntLength(29079258);
        }

        // Each list costs 4 bytes for the Int32 count that Save writes before it, plus every
        // record's length. For example, two records of 10 bytes each give 4 + 20 = 24.
        int count = 4;
        foreach (GameConstValue message in this.constValues)
        {
            count += RENVIVIA.Translator.Serializer.GetMessageLength(message);
        }

        length += count;
        count = 4;
        foreach (ItemGoodsData message in this.itemGoodsDatas)
        {
            count += RENVIVIA.Translator.Serializer.GetMessageLength(message);
        }

        length += count;
        count = 4;
        foreach (HeartGoodsData message in this.heartGoodsDatas)
        {
            count += RENVIVIA.Translator.Serializer.GetMessageLength(message);
        }

        length += count;
        // This value is read from the shared LPCommon instance at call time. If it changes between
        // GetLength and Save, the two calls see different numbers.
        length += RENVIVIA.Translator.Serializer.GetIntLength(LPCommon.instance._key_registered_user_count);
        return length;
    }

    /// <summary>
    /// Save writes, in the order Load reads them, item goods, then heart goods, then const values,
    /// each preceded by its count, and then the registered user count.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(29079258));
        }

        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.itemGoodsDatas.Count));
        foreach (ItemGoodsData message in this.itemGoodsDatas)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(stream, message);
        }

        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.heartGoodsDatas.Count));
        foreach (HeartGoodsData message in this.heartGoodsDatas)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(stream, message);
        }

        stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.constValues.Count));
        foreach (GameConstValue message in this.constValues)
        {
            RENVIVIA.Translator.Serializer.SaveMessage(stream, message);
        }

        // The value written is the shared LPCommon field as it stands now; nothing in this message
        // holds a copy.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(LPCommon.instance._key_registered_user_count));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int nMsgId = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgId != 29079258)
            {
                throw new RENVIVIA.RENVIVIAException("RES_GameDataSync.Load() - Invalid message identifier");
            }
        }

        // Clearing first makes Load replace, not append to, records left by an earlier Load on the
        // same instance.
        this.itemGoodsDatas.Clear();
        // A count of zero or less skips the loop and leaves the list empty.
        int count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

        for (int index = 0; index < count; ++index)
        {
            ItemGoodsData message = new ItemGoodsData();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, message);
            this.itemGoodsDatas.Add(message);
        }

        this.heartGoodsDatas.Clear();
        count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

        for (int index = 0; index < count; ++index)
        {
            HeartGoodsData message = new HeartGoodsData();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, message);
            this.heartGoodsDatas.Add(message);
        }

        this.constValues.Clear();
        count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());

        for (int index = 0; index < count; ++index)
        {
            GameConstValue message = new GameConstValue();
            RENVIVIA.Translator.Serializer.LoadMessage(stream, message);
            this.constValues.Add(message);
        }

        // The last value goes straight into the shared LPCommon instance, replacing it for every
        // other reader of that field.
        LPCommon.instance._key_registered_user_count = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
