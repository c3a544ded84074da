/*
 * Serializes a list of strings as a binary message: an optional big-endian message identifier, a
 * big-endian four-byte element count, then each string written through Serializer as UTF-8.
 * GetLength predicts the size that Save produces, and Load reads the same layout back into
 * lstFriendMidList. The bSubMessageFlag field decides whether the identifier header is present, so
 * writer and reader must agree on its value.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class FRIENDS_LEVEL_PLAYINFO : RENVIVIA.IMessage
{
    public const int nMsgID = 8747322;

    /// <summary>
    /// When true, GetLength, Save and Load all skip the identifier header. A writer and reader that
    /// disagree on this flag read every later value offset by the header's bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public List<string> lstFriendMidList;

    public FRIENDS_LEVEL_PLAYINFO()
    {
        this.lstFriendMidList = new List<string>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 8747322;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(8747322);
        }
        // The count prefix is written with BinaryWriter.Write(int), which always takes four bytes,
        // so four is added directly; with two strings the total is header plus 4 plus both string
        // lengths.
        intLength = intLength + 4;
        using (List<string>.Enumerator enumerator = this.lstFriendMidList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                string current = enumerator.Current;
                intLength += Serializer.GetStringLength(current, "utf-8");
            }
            return intLength;
        }
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(8747322));
        }
        stream.Write(IPAddress.HostToNetworkOrder(this.lstFriendMidList.Count));
        using (List<string>.Enumerator enumerator = this.lstFriendMidList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                string current = enumerator.Current;
                Serializer.SaveString(stream, current, "utf-8");
            }
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 8747322)
            {
                throw new RENVIVIAException("FRIENDS_LEVEL_PLAYINFO.Load() - Invalid message identifier");
            }
        }
        // Clearing first makes a reused instance hold only the newly read strings instead of
        // appending them to old ones. A count of zero or below leaves the list empty because the
        // loop never runs.
        this.lstFriendMidList.Clear();
        int num1 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < num1; i++)
        {
            string str = Serializer.LoadString(stream, "utf-8");
            this.lstFriendMidList.Add(str);
        }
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
