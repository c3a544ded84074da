/*
 * Serializes one achievement record, message ID 10322, used as a list entry by RES_AchievementList
 * and as the data part of RES_GetAchievementReward. Its fields go out in a fixed order: id, three
 * UTF-8 strings, two star-level bytes, four progress ints, two flags, then a byte count followed
 * by that many Reward messages. GetLength, Save and Load each repeat this order, so adding or
 * moving a field means editing all three together.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_AchievementListData : IMessage
{
    public const int nMsgID = 10322;

    private bool bSubMessageFlag;

    public int id;
    public string name;
    public string imageName;
    public string desc;
    public byte finishStarLv;
    public byte starLvTotal;
    public int showCount;
    public int showTotalCount;
    public int progressCount;
    public int progressTotalCount;
    public bool isFinish;
    public bool isCanAchieve;
    /// <summary>
    /// Number of rewards written before the list; being a byte, it caps what Load can read at 255.
    /// </summary>
    public byte lstCount;
    public List<Reward> packsDatalst;
    public byte type;
    
	public RES_AchievementListData()
	{
        packsDatalst = new List<Reward>();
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

        // Sums the same fields in the same order as Save; the reward loop adds each element's
        // message length, so a caller sizing a buffer gets the nested rewards included.
        nBytesUsed += Serializer.GetIntLength(id);
        nBytesUsed += Serializer.GetStringLength(name, "utf-8");
        nBytesUsed += Serializer.GetStringLength(imageName, "utf-8");
        nBytesUsed += Serializer.GetStringLength(desc, "utf-8");
        nBytesUsed += Serializer.GetByteLength(finishStarLv);
        nBytesUsed += Serializer.GetByteLength(starLvTotal);
        nBytesUsed += Serializer.GetIntLength(showCount);
        nBytesUsed += Serializer.GetIntLength(showTotalCount);
        nBytesUsed += Serializer.GetIntLength(progressCount);
        nBytesUsed += Serializer.GetIntLength(progressTotalCount);
        nBytesUsed += Serializer.GetBooleanLength(isFinish);
        nBytesUsed += Serializer.GetBooleanLength(isCanAchieve);
        // Like lstCount in Save, this byte is not derived from packsDatalst.Count; the loop sums
        // whatever the list holds.
        nBytesUsed += Serializer.GetByteLength(lstCount); 
        for(int i = 0; i < packsDatalst.Count; i++)
        {
            nBytesUsed += Serializer.GetMessageLength(packsDatalst[i]);
        }

        return nBytesUsed;
	}

	public override void Save(BinaryWriter stream)
	{
		if(!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

        Serializer.SaveInt(stream, id);
        Serializer.SaveString(stream, name, "utf-8");
        Serializer.SaveString(stream, imageName, "utf-8");
        Serializer.SaveString(stream, desc, "utf-8");
        Serializer.SaveByte(stream, finishStarLv);
        Serializer.SaveByte(stream, starLvTotal);
        Serializer.SaveInt(stream, showCount);
        Serializer.SaveInt(stream, showTotalCount);
        Serializer.SaveInt(stream, progressCount);
        Serializer.SaveInt(stream, progressTotalCount);
        Serializer.SaveBoolean(stream, isFinish);
        Serializer.SaveBoolean(stream, isCanAchieve);
        // Load reads exactly lstCount rewards after this byte, so it must equal the number of
        // elements the loop below writes, for example 3 rewards need lstCount 3.
        Serializer.SaveByte(stream, lstCount); 
        foreach(IMessage element in packsDatalst)
        {
            Serializer.SaveMessage(stream, element);
        }
        
    }

	public override void Load(BinaryReader stream)
	{
		if(!bSubMessageFlag)
		{
			// With the sub-message flag clear, a wrong leading ID throws before any field is read,
			// and the exception text names this class.
			int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMsg != nMsgID)
			{
				throw new RENVIVIAException("RES_AchievementListData.Load() - Invalid message identifier");
			}
		}

        id = Serializer.LoadInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
        imageName = Serializer.LoadString(stream, "utf-8");
        desc = Serializer.LoadString(stream, "utf-8");
        finishStarLv = Serializer.LoadByte(stream);
        starLvTotal = Serializer.LoadByte(stream);
        showCount = Serializer.LoadInt(stream);
        showTotalCount = Serializer.LoadInt(stream);
        progressCount = Serializer.LoadInt(stream);
        progressTotalCount = Serializer.LoadInt(stream);
        isFinish = Serializer.LoadBoolean(stream);
        isCanAchieve = Serializer.LoadBoolean(stream);
        lstCount = Serializer.LoadByte(stream);
        // Rewards are appended to what packsDatalst already holds; unlike
        // RES_AchievementList.Load, this method doesn't clear the list first.
        for(int i = 0; i < lstCount; i++)
        {
            Reward element = new Reward();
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
