/*
 * Response message carrying four balance counters: two unsigned 32-bit values and two unsigned
 * 16-bit values. Save writes an optional message ID header, then the fields in the fixed order
 * nPaidRuby, nFreeRuby, nPaidHeart, nFreeHeart. Load reads them back in that order, and GetLength
 * sums the same items. Setting the sub-message flag drops the header from all three methods.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class RES_GetCoinBalance : RENVIVIA.IMessage

{

    public const int nMsgID = 5851674;



    private bool bSubMessageFlag;

    /// <summary>
    /// The four fields have no tags or names on the wire, so only their position identifies them.
    /// Reordering any of them in Save, Load or GetLength breaks agreement with the peer.
    /// </summary>
    public UInt32 nPaidRuby;

    public UInt32 nFreeRuby;

    public UInt16 nPaidHeart;

    public UInt16 nFreeHeart;



    public RES_GetCoinBalance()

    {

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

        nLength += Serializer.GetUIntLength(nPaidRuby);

        nLength += Serializer.GetUIntLength(nFreeRuby);

        nLength += Serializer.GetUShortLength(nPaidHeart);

        nLength += Serializer.GetUShortLength(nFreeHeart);

        return nLength;

    }



    public override void

    Save(BinaryWriter stream)

    {

        if (!this.bSubMessageFlag)

        {

            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveUInt(stream, nPaidRuby);

        Serializer.SaveUInt(stream, nFreeRuby);

        Serializer.SaveUShort(stream, nPaidHeart);

        Serializer.SaveUShort(stream, nFreeHeart);

    }



    public override void

    Load(BinaryReader stream)

    {

        if (!this.bSubMessageFlag)

        {

            Int32 netId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // On an ID mismatch the exception fires before any field is assigned, so all four
            // counters keep their earlier values.
            if (netId != nMsgID)

            {

                throw new RENVIVIA.RENVIVIAException("RES_GetCoinBalance.Load() - Invalid message identifier");

            }

        }

        nPaidRuby = Serializer.LoadUInt(stream);

        nFreeRuby = Serializer.LoadUInt(stream);

        nPaidHeart = Serializer.LoadUShort(stream);

        nFreeHeart = Serializer.LoadUShort(stream);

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
