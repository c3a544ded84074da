/*
 * Serializes a response, message ID 10321, holding a short count followed by that many
 * RES_AchievementListData entries. Entries are written one after another through
 * Serializer.SaveMessage and read back into fresh objects, so the list's contents are rebuilt on
 * each Load.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_AchievementList : IMessage
{
    public const int nMsgID = 10321;

    private bool bSubMessageFlag;

    public short listcount;
    public List<RES_AchievementListData> packsDatalst;
    
	public RES_AchievementList()
	{
        packsDatalst = new List<RES_AchievementListData>();
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override int GetLength()
	{
        int nBytesUsed = 0;
		if(!bSubMessageFlag)
		{
			nBytesUsed += Serializer.GetIntLength(nMsgID);
		}

        // listcount is counted and written as set, not taken from packsDatalst.Count, while the
        // loop covers every element in the list; callers keep the two equal so Load, which reads
        // exactly listcount entries, stays aligned.
        nBytesUsed += Serializer.GetShortLength(listcount); 
        foreach(IMessage element in packsDatalst)
        {
            nBytesUsed += Serializer.GetMessageLength(element);
        }

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveShort(stream, listcount); 
        foreach(IMessage element in packsDatalst)
        {
            Serializer.SaveMessage(stream, element);
        }
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				throw new RENVIVIAException("REQ_AchievementList.Load() - Invalid message identifier");
			}
		}

        // Clearing first means a reused instance holds only the entries of the latest message.
        packsDatalst.Clear();
        listcount = Serializer.LoadShort(stream);
        for(int i = 0; i < listcount; i++)
        {
            RES_AchievementListData element = new RES_AchievementListData();
            Serializer.LoadMessage(stream, element);
            packsDatalst.Add(element);
        }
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
