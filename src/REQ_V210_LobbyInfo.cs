/*
 * Request message that sends one user number, laid out as an optional message id followed by a
 * long written and read through RENVIVIA.Translator.Serializer. The id is handled directly with
 * IPAddress.HostToNetworkOrder and NetworkToHostOrder rather than through the Serializer, and all
 * three of GetLength, Save and Load skip it when the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;


[Serializable]
public sealed class REQ_V210_LobbyInfo : RENVIVIA.IMessage
{
    public const int nMsgID = 65046922;

    private bool bSubMessageFlag;

    // 用户编号
    public long userNo;

    public REQ_V210_LobbyInfo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;

        if (!bSubMessageFlag)
        {
            nLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += RENVIVIA.Translator.Serializer.GetLongLength(userNo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        RENVIVIA.Translator.Serializer.SaveLong(stream, userNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // NetworkToHostOrder reverses the conversion Save applied, so a round trip gives back
            // nMsgID and the check passes.
            int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageID != nMsgID)
            {
                throw new RENVIVIA.RENVIVIAException("REQ_V210_LobbyInfo.Load() - Invalid message identifier");
            }
        }
        userNo = RENVIVIA.Translator.Serializer.LoadLong(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
