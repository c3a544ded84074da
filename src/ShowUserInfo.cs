/*
 * Defines a request naming a user and a player, the response describing that player, and the
 * achievement record nested inside the response. Each message writes an optional big-endian
 * message ID and then its fields in one fixed order that GetLength, Save and Load share.
 * RES_ShowUserInfo embeds a short-counted list of RES_ShowAchievementData through
 * Serializer.SaveMessage and LoadMessage. It includes most of its body only when the result code
 * is zero, and its last two flags only when isFriend is true. The sub-message flag must be set
 * before any of these calls for the ID to be left out.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

/// <summary>
/// Request with ID 0x28E6 whose body is two longs, userNo then playerNo, read and written in that
/// order.
/// </summary>
public sealed class REQ_ShowUserInfo : IMessage
{
    public const int nMsgID = 0x28E6;
    private bool bSubMessageFlag;
    public long userNo;
    public long playerNo;

    public REQ_ShowUserInfo()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x28E6;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x28E6);
        }
        intLength += Serializer.GetLongLength(this.userNo);
        return (intLength + Serializer.GetLongLength(this.playerNo));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x28E6)
            {
                throw new RENVIVIAException("REQ_ShowUserInfo.Load() - Invalid message identifier");
            }
        }
        this.userNo = Serializer.LoadLong(stream);
        this.playerNo = Serializer.LoadLong(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(0x28E6));
        }
        Serializer.SaveLong(stream, this.userNo);
        Serializer.SaveLong(stream, this.playerNo);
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

public sealed class RES_ShowUserInfo : IMessage
{
    /// <summary>
    /// Starts empty. Load appends achievementCount entries to it without clearing it first.
    /// </summary>
    public List<RES_ShowAchievementData> achievementList;
    /// <summary>
    /// Count written on the wire for achievementList. Load reads exactly this many entries, and
    /// zero or a negative value reads none, so it should equal achievementList.Count when saving.
    /// </summary>
    public short achievementCount;
    public int resultcode;
    public const int nMsgID = 0x28E7;
    private bool bSubMessageFlag;
    public long playerNo;
    public string playerMid;
    public string playerName;
    public string headIconUrl;
    public short maxLevel;
    public short goldCount;
    public bool isFriend;
    public bool isReqHeart;
    public bool isSendHeart;

    public RES_ShowUserInfo()
    {
        this.achievementList = new List<RES_ShowAchievementData>();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x28E7;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x28E7);
        }
        intLength += Serializer.GetIntLength(this.resultcode);
        // With a nonzero result code the message is just the optional ID and the code. Every field
        // below is counted only for a zero code, matching the branches in Save and Load.
        if (this.resultcode == 0)
        {
            intLength += Serializer.GetLongLength(this.playerNo);
            intLength += Serializer.GetStringLength(this.playerMid, "utf-8");
            intLength += Serializer.GetStringLength(this.playerName, "utf-8");
            intLength += Serializer.GetStringLength(this.headIconUrl, "utf-8");
            intLength += Serializer.GetShortLength(this.maxLevel);
            intLength += Serializer.GetShortLength(this.goldCount);
            intLength += Serializer.GetShortLength(this.achievementCount);
            for (int i = 0; i < this.achievementList.Count; i++)
            {
                intLength += Serializer.GetMessageLength(this.achievementList[i]);
            }
            intLength += Serializer.GetBooleanLength(this.isFriend);
            // The two heart flags exist on the wire only for a friend. For example, isFriend true
            // contributes three booleans and false contributes one.
            if (this.isFriend)
            {
                intLength += Serializer.GetBooleanLength(this.isReqHeart);
                intLength += Serializer.GetBooleanLength(this.isSendHeart);
            }
        }
        return intLength;
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The ID is read as four bytes in network order and must equal 0x28E7, or an exception
            // is thrown before any field is assigned.
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x28E7)
            {
                throw new RENVIVIAException("RES_ShowUserInfo.Load() - Invalid message identifier");
            }
        }
        this.resultcode = Serializer.LoadInt(stream);
        // For a nonzero resultcode reading stops after the code, and every player field keeps its
        // prior value.
        if (this.resultcode == 0)
        {
            this.playerNo = Serializer.LoadLong(stream);
            this.playerMid = Serializer.LoadString(stream);
            this.playerName = Serializer.LoadString(stream, "utf-8");
            this.headIconUrl = Serializer.LoadString(stream, "utf-8");
            this.maxLevel = Serializer.LoadShort(stream);
            this.goldCount = Serializer.LoadShort(stream);
            this.achievementCount = Serializer.LoadShort(stream);
            // Runs achievementCount times, creating a new RES_ShowAchievementData each time and
            // filling it with Serializer.LoadMessage.
            for (int i = 0; i < this.achievementCount; i++)
            {
                RES_ShowAchievementData item = new RES_ShowAchievementData();
                Serializer.LoadMessage(stream, item);
                this.achievementList.Add(item);
            }
            this.isFriend = Serializer.LoadBoolean(stream);
            // Read only when isFriend is true; otherwise isReqHeart and isSendHeart keep their
            // prior values.
            if (this.isFriend)
            {
                this.isReqHeart = Serializer.LoadBoolean(stream);
                this.isSendHeart = Serializer.LoadBoolean(stream);
            }
        }
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(0x28E7));
        }
        Serializer.SaveInt(stream, this.resultcode);
        if (this.resultcode == 0)
        {
            Serializer.SaveLong(stream, this.playerNo);
            Serializer.SaveString(stream, this.playerMid, "utf-8");
            Serializer.SaveString(stream, this.playerName, "utf-8");
            Serializer.SaveString(stream, this.headIconUrl, "utf-8");
            Serializer.SaveShort(stream, this.maxLevel);
            Serializer.SaveShort(stream, this.goldCount);
            Serializer.SaveShort(stream, this.achievementCount);
            // Writes each achievement in list order after the short count, through
            // Serializer.SaveMessage.
            using (List<RES_ShowAchievementData>.Enumerator enumerator = this.achievementList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IMessage obj2 = enumerator.Current;
                    Serializer.SaveMessage(stream, obj2);
                }
            }
            Serializer.SaveBoolean(stream, this.isFriend);
            if (this.isFriend)
            {
                Serializer.SaveBoolean(stream, this.isReqHeart);
                Serializer.SaveBoolean(stream, this.isSendHeart);
            }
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

/// <summary>
/// Achievement record with ID 0x28E8: an int id, three UTF-8 strings (name, imageName, desc) and a
/// byte star level, in that order in all three methods.
/// </summary>
public sealed class RES_ShowAchievementData : IMessage
{
    public byte completeStarLv;
    public const int nMsgID = 0x28E8;
    private bool bSubMessageFlag;
    public int id;
    public string name;
    public string imageName;
    public string desc;

    public RES_ShowAchievementData()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 0x28E8;
    }

    public override int GetLength()
    {
        // With the flag clear the total is the ID int, the id int, the UTF-8 lengths of the three
        // strings as Serializer computes them, and one byte for completeStarLv. With the flag set
        // the ID int is left out.
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += Serializer.GetIntLength(0x28E8);
        }
        intLength += Serializer.GetIntLength(this.id);
        intLength += Serializer.GetStringLength(this.name, "utf-8");
        intLength += Serializer.GetStringLength(this.imageName, "utf-8");
        intLength += Serializer.GetStringLength(this.desc, "utf-8");
        return (intLength + Serializer.GetByteLength(this.completeStarLv));
    }

    public override void Load(BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != 0x28E8)
            {
                throw new RENVIVIAException("RES_ShowAchievementData.Load() - Invalid message identifier");
            }
        }
        this.id = Serializer.LoadInt(stream);
        this.name = Serializer.LoadString(stream, "utf-8");
        this.imageName = Serializer.LoadString(stream, "utf-8");
        this.desc = Serializer.LoadString(stream, "utf-8");
        // Read last, matching its position in Save. As a byte it holds 0–255.
        this.completeStarLv = Serializer.LoadByte(stream);
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(0x28E8));
        }
        Serializer.SaveInt(stream, this.id);
        Serializer.SaveString(stream, this.name, "utf-8");
        Serializer.SaveString(stream, this.imageName, "utf-8");
        Serializer.SaveString(stream, this.desc, "utf-8");
        Serializer.SaveByte(stream, this.completeStarLv);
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
