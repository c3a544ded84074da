/*
 * Response holding a single error code. Without the sub-message flag the stream begins with the
 * message identifier in network byte order, which Load checks and rejects with an exception on
 * mismatch; the error code follows, and GetLength counts the same parts.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_OfflineDataSync : IMessage 
{
	public	const	int	nMsgID				= 70719436;
	private	bool	bSubMessageFlag		= false;
	public	int		nErrorCode;
	public RES_OfflineDataSync()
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
		// The error code is always counted, whether or not the identifier header is.
		allLength += Serializer.GetIntLength(nErrorCode);
        return allLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
		Serializer.SaveInt(stream, nErrorCode);
        return;
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            Int32 nMessageId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMessageId != nMsgID)
            { 
                throw new RENVIVIAException("RES_OfflineDataSync.Load() - Invalid message identifier");
            }
        }
		// Read only after the identifier check passes, so a wrong message leaves nErrorCode
		// unchanged.
		nErrorCode = Serializer.LoadInt(stream);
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
