/*
 * Response message reporting a purchase outcome as a signed error code plus two unsigned 32-bit
 * amounts. The three fields follow an optional message ID header. GetLength, Save and Load must
 * all handle them in the order nErrCode, nRuby, nFriendsCoin.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA.Translator;
using UnityEngine;
using XLua;

public sealed class RES_PurchaseResult : RENVIVIA.IMessage

{

    public const int nMsgID = 180030858;



    private bool bSubMessageFlag;

    /// <summary>
    /// This field is signed, unlike the two amounts, so it goes through the Int variants of
    /// Serializer. This class only carries the value and does not interpret it.
    /// </summary>
    public Int32 nErrCode;

    public UInt32 nRuby;

    public UInt32 nFriendsCoin;



    public RES_PurchaseResult()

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

        nLength += Serializer.GetIntLength(nErrCode);

        nLength += Serializer.GetUIntLength(nRuby);

        nLength += Serializer.GetUIntLength(nFriendsCoin);

        return nLength;

    }



    public override void

    Save(BinaryWriter stream)

    {

        if (!this.bSubMessageFlag)

        {

            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveInt(stream, nErrCode);

        Serializer.SaveUInt(stream, nRuby);

        Serializer.SaveUInt(stream, nFriendsCoin);

    }



    public override void

    Load(BinaryReader stream)

    {

        if (!this.bSubMessageFlag)

        {

            Int32 netId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // This rejects a stream whose leading ID belongs to another message. Nothing is
            // assigned before the throw.
            if (netId != nMsgID)

            {

                throw new RENVIVIA.RENVIVIAException("RES_PurchaseResult.Load() - Invalid message identifier");

            }

        }

        nErrCode = Serializer.LoadInt(stream);

        nRuby = Serializer.LoadUInt(stream);

        nFriendsCoin = Serializer.LoadUInt(stream);

    }



    public override void

    SetSubMessageFlag(bool bSubMessageFlag)

    {

        // While the flag is true, the header is neither counted, written nor checked, so the
        // writer and the reader must agree on the flag.
        this.bSubMessageFlag = bSubMessageFlag;

    }



    public override bool GetSubMessageFlag()

    {

        return bSubMessageFlag;

    }



}
