/*
 * Response message describing heart goods: a remaining-days count, a flag, two UTF-8 strings and a
 * list of HeartGoods_V130 entries. After the optional message ID header, the scalar fields go out
 * in declaration order. They are followed by a four-byte element count and then each entry
 * serialized through Serializer. Load rebuilds the list from that count, and GetLength mirrors
 * Save item by item.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class RES_V180_HeartGoodsList : RENVIVIA.IMessage

{

    public const int nMsgID = 142290986;



    private bool bSubMessageFlag;

    public Int32 heartSubscriptionRemainDays;

    public Boolean isExchangedToday;

    public String timebaseHeartEventId;

    public String heartSaleEventId;

    /// <summary>
    /// The constructor creates this list, so GetLength, Save and Load can iterate it without a null
    /// check. Load refills this same instance rather than replacing it.
    /// </summary>
    public List<HeartGoods_V130> heartGoodsList;



    public RES_V180_HeartGoodsList()

    {

        heartGoodsList = new List<HeartGoods_V130>();

        this.bSubMessageFlag = false;

    }



    public override Int32

    GetID()

    {

        return nMsgID;

    }



    public override Int32

    GetLength()

    {

        Int32 nLength = 0;

        if (!this.bSubMessageFlag)

        {

            nLength += Serializer.GetIntLength(nMsgID);

        }

        nLength += Serializer.GetIntLength(heartSubscriptionRemainDays);

        nLength += Serializer.GetBooleanLength(isExchangedToday);

        nLength += Serializer.GetStringLength(timebaseHeartEventId, "utf-8");

        nLength += Serializer.GetStringLength(heartSaleEventId, "utf-8");

        // This covers the element count, which Save writes as a raw Int32, four bytes through
        // BinaryWriter. With three goods the total adds 4 plus the three GetMessageLength results;
        // an empty list adds only the 4.
        nLength += 4;

        foreach (RENVIVIA.IMessage item in this.heartGoodsList)

        {

            nLength += Serializer.GetMessageLength(item);

        }

        return nLength;

    }



    public override void

    Save(BinaryWriter stream)

    {

        if (!this.bSubMessageFlag)

        {

            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveInt(stream, heartSubscriptionRemainDays);

        Serializer.SaveBoolean(stream, isExchangedToday);

        Serializer.SaveString(stream, timebaseHeartEventId, "utf-8");

        Serializer.SaveString(stream, heartSaleEventId, "utf-8");

        // The count comes before the entries so Load knows how many to read. It must equal the
        // number of entries the loop below writes.
        stream.Write(IPAddress.HostToNetworkOrder(this.heartGoodsList.Count));

        foreach (RENVIVIA.IMessage item in heartGoodsList)

        {

            Serializer.SaveMessage(stream, item);

        }

    }



    public override void

    Load(BinaryReader stream)

    {

        if (!this.bSubMessageFlag)

        {

            Int32 netId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (netId != nMsgID)

            {

                throw new RENVIVIA.RENVIVIAException("RES_V180_HeartGoodsList.Load() - Invalid message identifier");

            }

        }

        heartSubscriptionRemainDays = Serializer.LoadInt(stream);

        isExchangedToday = Serializer.LoadBoolean(stream);

        timebaseHeartEventId = Serializer.LoadString(stream, "utf-8");

        heartSaleEventId = Serializer.LoadString(stream, "utf-8");

        // The list is cleared so that a second Load on the same object replaces the goods instead
        // of appending to them.
        this.heartGoodsList.Clear();

        Int32 nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());

        // A count of zero or a negative count leaves the list empty.
        for (Int32 i = 0; i < nCount; ++i)

        {

            HeartGoods_V130 item = new HeartGoods_V130();

            Serializer.LoadMessage(stream, item);

            heartGoodsList.Add(item);

        }

    }



    public override void

    SetSubMessageFlag(bool bSubMessageFlag)

    {

        this.bSubMessageFlag = bSubMessageFlag;

    }



    public override bool GetSubMessageFlag()

    {

        return bSubMessageFlag;

    }



}
