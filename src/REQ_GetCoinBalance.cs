/*
 * Request message that carries one 64-bit user number. GetLength, Save and Load all follow the
 * same layout: an optional message ID header, then userNo through Serializer. The sub-message flag
 * decides whether the header is present.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class REQ_GetCoinBalance : RENVIVIA.IMessage

{

    /// <summary>
    /// Save writes this value as the header, and Load compares the incoming header against it, so
    /// the peer must use the same number.
    /// </summary>
    public const int nMsgID = 34309722;



    private bool bSubMessageFlag;

    public Int64 userNo;



    public REQ_GetCoinBalance()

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

        // This must count exactly what Save writes, in the same order, or the reported length will
        // not match the bytes Save produces.
        if (!this.bSubMessageFlag)

        {

            nLength += Serializer.GetIntLength(nMsgID);

        }

        nLength += Serializer.GetLongLength(userNo);

        return nLength;

    }



    public override void

    Save(BinaryWriter stream)

    {

        if (!this.bSubMessageFlag)

        {

            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveLong(stream, userNo);

    }



    public override void

    Load(BinaryReader stream)

    {

        if (!this.bSubMessageFlag)

        {

            Int32 netId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A mismatch throws before userNo is read, so the object keeps its earlier userNo.
            if (netId != nMsgID)

            {

                throw new RENVIVIA.RENVIVIAException("REQ_GetCoinBalance.Load() - Invalid message identifier");

            }

        }

        userNo = Serializer.LoadLong(stream);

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
