/*
 * Request message that carries only a 64-bit user number. GetLength, Save and Load share one
 * layout: an optional message ID header, then userNo. Setting the sub-message flag removes the
 * header from all three methods.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class REQ_GetHeartGoodsList : RENVIVIA.IMessage

{

    /// <summary>
    /// Save writes this as the header, and Load rejects any stream whose header differs from it.
    /// </summary>
    public const int nMsgID = 39254074;



    private bool bSubMessageFlag;

    public Int64 userNo;



    public REQ_GetHeartGoodsList()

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

        // The sum here has to mirror Save step for step, so adding a field means changing both
        // methods together.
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

            // The check throws before userNo is touched, so a rejected stream leaves the previous
            // value in place.
            if (netId != nMsgID)

            {

                throw new RENVIVIA.RENVIVIAException("REQ_GetHeartGoodsList.Load() - Invalid message identifier");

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
