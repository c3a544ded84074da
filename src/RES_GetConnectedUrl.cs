/*
 * Builds and parses the response with message ID 10451, whose body is one UTF-8 url string. The
 * header is written with HostToNetworkOrder and read with NetworkToHostOrder, so it is big-endian
 * on the wire. It is left out entirely while the sub-message flag is true.
 */
using System.Collections.Generic;
using System.Net;
using System.IO;

using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_GetConnectedUrl : IMessage
{
    public const int nMsgID = 10451; 
    private bool bSubMessageFlag;
    public string url;
    public Dictionary<uint, uint> inventory = new Dictionary<uint, uint>();


    public RES_GetConnectedUrl()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nMsgLen = 0;
        if (!this.bSubMessageFlag)
        {
            nMsgLen += Serializer.GetIntLength(nMsgID);
        }
        // The length covers only the header and the url string, which is exactly what Save writes.
        nMsgLen += Serializer.GetStringLength(this.url, "utf-8");
        return nMsgLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveString(stream, this.url, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // A header other than 10451, such as a request carrying 10450, throws before the url
            // is read.
            int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgID != RES_GetConnectedUrl.nMsgID)
            {
                throw new RENVIVIAException("RES_GetConnectedUrl.Load() - Invalid message identifier");
            }
        }
        url = Serializer.LoadString(stream, "utf-8");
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
