/*
 * Request message that holds one 64-bit user number. GetLength, Save and Load agree on the layout:
 * an optional message ID header, then userNo. While the sub-message flag is true, the header is
 * skipped in all three methods.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class REQ_V190_HeartGoodsList : RENVIVIA.IMessage

{

    /// <summary>
    /// Save writes this value as the header, and Load requires it before reading userNo.
    /// </summary>
    public const int nMsgID = 189728394;



    private bool bSubMessageFlag;

    public Int64 userNo;



    public REQ_V190_HeartGoodsList()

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

        // This mirrors Save exactly. Any field added to Save must be counted here as well.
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

            // The mismatch is detected before userNo is read, so the object keeps its prior user
            // number.
            if (netId != nMsgID)

            {

                throw new RENVIVIA.RENVIVIAException("REQ_V190_HeartGoodsList.Load() - Invalid message identifier");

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
