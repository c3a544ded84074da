/*
 * Response message describing heart goods: a remaining-days count, two flags, two UTF-8 strings
 * and a list of HeartGoods_V130 entries. After the optional message ID header, the scalar fields
 * go out in declaration order. They are followed by a four-byte element count and then each entry
 * through Serializer. Load rebuilds the list from that count, and GetLength adds up the same items
 * Save writes.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class RES_V190_HeartGoodsList : RENVIVIA.IMessage

{

    public const int nMsgID = 224930746;



    private bool bSubMessageFlag;

    public Int32 heartSubscriptionRemainDays;

    public Boolean isExchangedToday;

    /// <summary>
    /// This field sits between isExchangedToday and timebaseHeartEventId in every pass.
    /// RES_V180_HeartGoodsList has no such field, so streams of the two types are not
    /// interchangeable.
    /// </summary>
    public Boolean isInfiniteHeartTime;

    public String timebaseHeartEventId;

    public String heartSaleEventId;

    /// <summary>
    /// The constructor creates this list, so the three serialization methods never see null. Load
    /// refills the same instance.
    /// </summary>
    public List<HeartGoods_V130> heartGoodsList;



    public RES_V190_HeartGoodsList()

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

        nLength += Serializer.GetBooleanLength(isInfiniteHeartTime);

        nLength += Serializer.GetStringLength(timebaseHeartEventId, "utf-8");

        nLength += Serializer.GetStringLength(heartSaleEventId, "utf-8");

        // This counts the Int32 element count that Save writes directly, four bytes through
        // BinaryWriter. Two goods give 4 plus two GetMessageLength results; an empty list adds
        // just 4.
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

        Serializer.SaveBoolean(stream, isInfiniteHeartTime);

        Serializer.SaveString(stream, timebaseHeartEventId, "utf-8");

        Serializer.SaveString(stream, heartSaleEventId, "utf-8");

        // The count must precede the entries and match how many the loop writes, because Load
        // trusts it to decide how many entries to read.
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

                throw new RENVIVIA.RENVIVIAException("RES_V190_HeartGoodsList.Load() - Invalid message identifier");

            }

        }

        heartSubscriptionRemainDays = Serializer.LoadInt(stream);

        isExchangedToday = Serializer.LoadBoolean(stream);

        isInfiniteHeartTime = Serializer.LoadBoolean(stream);

        timebaseHeartEventId = Serializer.LoadString(stream, "utf-8");

        heartSaleEventId = Serializer.LoadString(stream, "utf-8");

        // Clearing first means reloading an object replaces its goods rather than appending
        // duplicates.
        this.heartGoodsList.Clear();

        Int32 nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());

        // A count of zero or a negative count skips the loop and leaves the list empty.
        for (Int32 i = 0; i < nCount; ++i)

        {

            // A new entry is built for each element, so list items never share one instance.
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
