/*
 * Request message that carries a single 64-bit user number. Save, Load and GetLength use the same
 * sequence: an optional message ID header, then userNo written through Serializer. The sub-message
 * flag controls whether the header exists.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class REQ_V180_HeartGoodsList : RENVIVIA.IMessage

{

    /// <summary>
    /// This is the header value. Load throws if the incoming stream starts with any other ID.
    /// </summary>
    public const int nMsgID = 189728138;



    private bool bSubMessageFlag;

    public Int64 userNo;



    public REQ_V180_HeartGoodsList()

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

        // This has to count the same items Save writes, header included only when the flag is
        // false.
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

            // This throws before userNo is assigned, so a mismatched stream does not overwrite the
            // current user number.
            if (netId != nMsgID)

            {

                throw new RENVIVIA.RENVIVIAException("REQ_V180_HeartGoodsList.Load() - Invalid message identifier");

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
