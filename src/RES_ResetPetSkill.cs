/*
 * Reads and writes the reply to a pet skill reset under message id 10827. After the optional id
 * prefix and the error code, a successful reply carries pet_id, a one-byte count and that many
 * short skill ids. Save writes the byte skillIdCount and then every entry in skill_idList, while
 * Load reads exactly skillIdCount entries, so a sender has to keep the count equal to the list
 * size for the reader to stay in step.
 */
using System.Net;
using System.Collections.Generic;
using System.IO;
using RENVIVIA;
using RENVIVIA.Translator;


public sealed class RES_ResetPetSkill : IMessage
{
    public const int nMsgID = 10827;    
	
	private bool bSubMessageFlag;
	
	public  int nErrCode;	
	
	public  short pet_id;	
	
	public  byte skillIdCount;	
	
	public  List<short> skill_idList;	
	
	
    public RES_ResetPetSkill()
    {
        // The list is created here so that Load can append to it and GetLength and Save can walk
        // it without a null check.
        skill_idList = new List<short>();
		
		bSubMessageFlag = false;
    }

    public override int GetID()     
	{
        return nMsgID;
    }

    public override int GetLength()
    {
		int nLength = 0;
		if ( !bSubMessageFlag )
        	nLength += Serializer.GetIntLength(nMsgID);
        nLength += Serializer.GetIntLength(nErrCode);
		if ( nErrCode == 0 )
		{
        nLength += Serializer.GetShortLength(pet_id);
        // The size counts the count byte plus one entry for each list element, so it follows
        // skill_idList.Count, not skillIdCount.
        nLength += Serializer.GetByteLength(skillIdCount);
        for (int i = 0; i < skill_idList.Count; i++)
		{
        nLength += Serializer.GetShortLength(skill_idList[i]);
        }
		}
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		

		if ( !bSubMessageFlag )
	        stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
        Serializer.SaveInt(stream, nErrCode);
		if ( nErrCode == 0 )
		{
        Serializer.SaveShort(stream, pet_id);
        Serializer.SaveByte(stream, skillIdCount);
        for (int i = 0; i < skill_idList.Count; i++)
        {
        Serializer.SaveShort(stream, skill_idList[i]);
        }
		}    }

    public override void Load(BinaryReader stream)
    {
        if( !bSubMessageFlag )
		{
	        int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	        if (nMessageID != nMsgID)
	        {
	            throw new RENVIVIAException("RES_ResetPetSkill.Load() - Invalid message identifier");
	        }
		}

        nErrCode = Serializer.LoadInt(stream);
		if ( nErrCode == 0 )
		{
        pet_id = Serializer.LoadShort(stream);
        skillIdCount = Serializer.LoadByte(stream);
        // With skillIdCount 3 this reads three shorts; because the count is a byte, at most 255
        // ids are read.
        for (int i = 0; i < skillIdCount; i++)
        {
			short skill_idTemp;
			skill_idTemp = Serializer.LoadShort(stream);
            // Entries are appended to the list, not written over it, so loading into an object
            // that already holds ids adds to them.
            skill_idList.Add(skill_idTemp);
        }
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
