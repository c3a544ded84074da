/*
 * Request that sends a local timestamp, heart count, heart timer and a list of local log records.
 * Save writes the scalars, then a 16-bit count, then each log; Load reads them in that order, and
 * GetLength sums the same parts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class REQ_OfflineDataSync : BaseMessage 
{
	public	long	nLocalTS;
	public	short	heart;
	public	long	heartRemainSecs;
	public	List<LocalBaseLog>	lstUserLogs = new List<LocalBaseLog>();
	public REQ_OfflineDataSync()
		: base()
    {
        nMsgID = 93437916;
		return;
    }
	
	public override int GetLength()
    {
		int allLength = base.GetLength();
        allLength += Serializer.GetLongLength(nLocalTS);
		allLength += Serializer.GetShortLength(heart);
		allLength += Serializer.GetLongLength(heartRemainSecs);
		// Two bytes for the 16-bit log count that Save writes before the logs.
		allLength += sizeof(Int16);
        foreach (LocalBaseLog item in lstUserLogs)
        {
            allLength += Serializer.GetMessageLength(item);
        }
        return allLength;
    }

    public override void Save(BinaryWriter stream)
    {
        base.Save(stream);
        Serializer.SaveLong(stream, nLocalTS);
		Serializer.SaveShort(stream, heart);
		Serializer.SaveLong(stream, heartRemainSecs);
		Serializer.SaveShort(stream, (Int16)lstUserLogs.Count);
        foreach (LocalBaseLog item in lstUserLogs)
        {
            Serializer.SaveMessage(stream, item);
        }
        return;
    }

    public override void Load(BinaryReader stream)
    {
        base.Load(stream);
        // Cleared first so loading into a reused instance does not append to old entries.
        lstUserLogs.Clear();
        nLocalTS = Serializer.LoadLong(stream);
		heart = Serializer.LoadShort(stream);
		heartRemainSecs = Serializer.LoadLong(stream);
        // Counts down from the stored count; zero or a negative value reads no logs.
        for (Int16 i = Serializer.LoadShort(stream); i > 0; --i)
        {
            LocalBaseLog item = LocalBaseLog.CreateAndLoad(stream);
            lstUserLogs.Add(item);
        }
        return;
    }
}
