/*
 * Serializes a reply of an error code, a share message type byte and an unsigned coin count,
 * behind a 4-byte big-endian message ID unless the sub-message flag is set. GetLength, Save and
 * Load each branch on that flag and handle the fields in the order nErrCode, shareMsgType,
 * nFriendsCoin. The flag must therefore be set the same way on both ends before any of them is
 * called.
 */
using System.IO;
using System.Net;
using UnityEngine;
using RENVIVIA;

public sealed class RES_ShareRankingReward : IMessage
{
    public const int nMsgID = 111420938;
    private bool bSubMessageFlag;
    public int nErrCode;
    public byte shareMsgType;
    public uint nFriendsCoin;
    
    /*Init RES_ShareRankingReward*/
    public RES_ShareRankingReward()
    {
        bSubMessageFlag = false;
    }

    /*Get message ID*/
    public override int GetID()
    {
        return (int)nMsgID; 
    }

    /*Get message length*/
    public override int GetLength()
    {
        int len = 0;
        
        if (bSubMessageFlag == false)
        {
            // Header bytes count only when the flag is off, matching the branch in Save.
            len += Translator.Serializer.GetIntLength((int)nMsgID); 
        }
        len += Translator.Serializer.GetIntLength(nErrCode);
        len += Translator.Serializer.GetByteLength(shareMsgType);
        len += Translator.Serializer.GetUIntLength(nFriendsCoin);
        
        return len;
    }
    
    /*Save message data*/
    public override void Save(BinaryWriter stream)
    {
        if (bSubMessageFlag == false)
        {
            // Written in network byte order; Load reverses this with NetworkToHostOrder before its
            // comparison.
            stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
        }
        Translator.Serializer.SaveInt(stream, nErrCode);
        Translator.Serializer.SaveByte(stream, shareMsgType);
        Translator.Serializer.SaveUInt(stream, nFriendsCoin);
    }
    
    /*Load message data*/
    public override void Load(BinaryReader stream)
    {
        if (bSubMessageFlag == false)
        {
            int nLoadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // An unexpected ID throws RENVIVIAException and leaves all three fields unchanged.
            if (nLoadMsgID != nMsgID)
            {
                throw new RENVIVIAException("RES_ShareRankingReward.Load() - Invalid message identifier");
            }
        }
        
        // Read in the same order Save wrote them, since the stream carries no field markers.
        nErrCode = Translator.Serializer.LoadInt(stream);
        shareMsgType = Translator.Serializer.LoadByte(stream);
        nFriendsCoin = Translator.Serializer.LoadUInt(stream);
    }
    
    /*Set submessage flag*/
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    
    /*Get submessage flag*/
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
