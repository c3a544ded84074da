/*
 * Response carrying a map from reward type to USER_ITEM. Unless the sub-message flag is set, the
 * stream starts with the message identifier in network byte order; then comes a 32-bit entry
 * count, also in network order, and for each entry a 16-bit key followed by the nested item
 * message.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_ItemSync : IMessage 
{
	public	const	int	nMsgID				= 91159140;
	/// <summary>
	/// When true, the identifier header is neither counted, written nor expected; set it through
	/// SetSubMessageFlag before GetLength, Save or Load.
	/// </summary>
	private	bool	bSubMessageFlag		= false;
	public	Dictionary<CommonRewardType, USER_ITEM>	lstUserItem = new Dictionary<CommonRewardType, USER_ITEM>();
	public RES_ItemSync()
    {
		return;
    }
    public override int GetID()
    {
		return nMsgID;
    }
    public override int GetLength()
    {
        int allLength = 0;
		if (!bSubMessageFlag)
        {
            allLength += Serializer.GetIntLength(nMsgID);
        }
        // Four bytes for the entry count that Save writes as an Int32.
        allLength += sizeof(Int32);
        foreach (KeyValuePair<CommonRewardType, USER_ITEM> item in lstUserItem)
        {
            allLength += Serializer.GetUShortLength((UInt16)item.Key);
            allLength += Serializer.GetMessageLength(item.Value);
        }
        return allLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        stream.Write(IPAddress.HostToNetworkOrder(lstUserItem.Count));
        foreach (KeyValuePair<CommonRewardType, USER_ITEM> item in lstUserItem)
        {
            Serializer.SaveUShort(stream, (UInt16)item.Key);
            Serializer.SaveMessage(stream, item.Value);
        }
        return;
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            Int32 nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched identifier aborts the load with an exception before the existing items
            // are cleared.
            if (nMessageId != nMsgID)
            { 
                throw new RENVIVIAException("RES_ItemSync.Load() - Invalid message identifier");
            }
        }
        lstUserItem.Clear();
        for (Int32 nCnt = IPAddress.NetworkToHostOrder(stream.ReadInt32()), i = 0; i < nCnt; i++)
        {
            CommonRewardType key = (CommonRewardType)Serializer.LoadUShort(stream);
            USER_ITEM val = new USER_ITEM();
            Serializer.LoadMessage(stream, val);
            // Dictionary.Add throws on a repeated key, so a stream with duplicate reward types
            // fails partway through.
            lstUserItem.Add(key, val);
        }
        return;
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
