/*
 * Describes client-side records for pet skins, a player's pets and pet tasks, daily-level rewards
 * and daily-level rankings, and moves each record to and from a binary stream. Each class pairs
 * Load, which reads from a BinaryReader, with Save, which writes to a BinaryWriter. Both call the
 * Serializer helpers field by field in one fixed order, and that order is the whole wire layout,
 * because the stream carries no field tags. GetLength adds up the Serializer's size for each field
 * to measure a record. Lists travel as a count followed by that many items, and optional parts are
 * gated by a flag or a sentinel read just before them. Classes that hold lists create them in
 * their constructors so Load can fill them.
 */
using System;
using System.IO;
using RENVIVIA.Translator;
using System.Collections.Generic;

/// <summary>
/// A pet skin record with a fixed layout: three shorts, two UTF-8 strings, three bytes and a
/// boolean, read and written in the same field order.
/// </summary>
public sealed class PetSkinBean
{
	public short skin_id;
	public short open_level;
	public string skin_name;
	public byte skin_status;
	public short sort_index;
	public string skin_prefab;
	public byte is_show;
	public byte skin_type;
	public bool is_skin_limit;
	public int last_time;

	/// <summary>
	/// Adds the size Serializer reports for each field Save writes. Strings are measured with the
	/// same UTF-8 encoding they are saved with, since their byte size depends on it.
	/// </summary>
	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetShortLength(skin_id);
        length += Serializer.GetShortLength(open_level);
        length += Serializer.GetStringLength(skin_name, "utf-8");
        length += Serializer.GetByteLength(skin_status);
        length += Serializer.GetShortLength(sort_index);
        length += Serializer.GetStringLength(skin_prefab, "utf-8");
        length += Serializer.GetByteLength(is_show);
        length += Serializer.GetByteLength(skin_type);
        length += Serializer.GetBooleanLength(is_skin_limit);
        return length;
	}

	/// <summary>
	/// Reads fields in exactly the order Save writes them. Swapping two lines here without swapping
	/// them in Save would misread every field after the swap.
	/// </summary>
	public void Load(BinaryReader stream)
	{
        skin_id = Serializer.LoadShort(stream);
        open_level = Serializer.LoadShort(stream);
        skin_name = Serializer.LoadString(stream, "utf-8");
        skin_status = Serializer.LoadByte(stream);
        sort_index = Serializer.LoadShort(stream);
        skin_prefab = Serializer.LoadString(stream, "utf-8");
        is_show = Serializer.LoadByte(stream);
        skin_type = Serializer.LoadByte(stream);
        is_skin_limit = Serializer.LoadBoolean(stream);
	}

	public void Save(BinaryWriter stream)
	{
        Serializer.SaveShort(stream, skin_id);
        Serializer.SaveShort(stream, open_level);
        Serializer.SaveString(stream, skin_name, "utf-8");
        Serializer.SaveByte(stream, skin_status);
        Serializer.SaveShort(stream, sort_index);
        Serializer.SaveString(stream, skin_prefab, "utf-8");
        Serializer.SaveByte(stream, is_show);
        Serializer.SaveByte(stream, skin_type);
        Serializer.SaveBoolean(stream, is_skin_limit);
	}
}

/// <summary>
/// Pairs a skin id with a timed value, serialized as a short then an int. UserPetClientBean reads
/// and writes these pairs inline with the same two calls rather than through Load and Save, so a
/// layout change here must be repeated there.
/// </summary>
public sealed class PetSpecialSkinData
{
	public short skin_id;
	public int last_time;

	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetShortLength(skin_id);
        length += Serializer.GetIntLength(last_time);
        return length;
	}

	public void Load(BinaryReader stream)
	{
        skin_id = Serializer.LoadShort(stream);
        last_time = Serializer.LoadInt(stream);
	}

	public void Save(BinaryWriter stream)
	{
        Serializer.SaveShort(stream, skin_id);
        Serializer.SaveInt(stream, last_time);
	}
}

/// <summary>
/// Holds the player's pet-related state: owned skin ids, a revive reward, the selected pet and an
/// optional current task. The task block is on the wire only when task_id is not -1. Inside that
/// block, the task reward is present only when isHaveTaskReward is true.
/// </summary>
public sealed class UserPetInfoClientBean
{
	/// <summary>
	/// Count written ahead of skin_idList. Save loops this many times, so the value must not exceed
	/// skin_idList.Count.
	/// </summary>
	public short skinIdCount;
	public List<short> skin_idList;
	public byte task_times;
	/// <summary>
	/// Always present on the wire, unlike task_reward. The constructor creates it so Load can set
	/// its fields in place.
	/// </summary>
	public Reward revive_reward;
	public short select_pet_id;
	/// <summary>
	/// A value of -1 means no task: Load and Save then stop after task_id and skip every field that
	/// follows.
	/// </summary>
	public short task_id;
	public short task_type;
	public string task_args;
	public string task_name;
	public string task_desc;
	public int task_num;
	public int task_need_num;
	public int task_forward_id;
	/// <summary>
	/// Flag written before the task reward. Load creates task_reward when the flag is true and sets
	/// task_reward to null when it is false.
	/// </summary>
	public bool isHaveTaskReward;
	public Reward task_reward;

	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetShortLength(skinIdCount);
        for (int i = 0; i < skin_idList.Count; i++)
        {
            length += Serializer.GetShortLength(skin_idList[i]);
        }
        length += Serializer.GetByteLength(task_times);
        length += Serializer.GetUIntLength((uint)revive_reward.rewardType);
        length += Serializer.GetUIntLength(revive_reward.rewardAmount);
        length += Serializer.GetShortLength(select_pet_id);
        length += Serializer.GetShortLength(task_id);
        if(task_id!=-1)
        {
            length += Serializer.GetShortLength(task_type);
            length += Serializer.GetStringLength(task_args, "utf-8");
            length += Serializer.GetStringLength(task_name, "utf-8");
            length += Serializer.GetStringLength(task_desc, "utf-8");
            length += Serializer.GetIntLength(task_num);
            length += Serializer.GetIntLength(task_need_num);
            length += Serializer.GetIntLength(task_forward_id);
            length += Serializer.GetBooleanLength(isHaveTaskReward);
            if (task_reward!=null)
            {
                length += Serializer.GetIntLength((int)task_reward.rewardType);
                length += Serializer.GetIntLength((int)task_reward.rewardAmount);
            }
        }
        return length;
	}

	public void Load(BinaryReader stream)
	{
        // Cleared first so that a bean reused for a second Load holds only the ids just read.
        skin_idList.Clear();
        // A short count comes first, followed by that many shorts. For example, a count of 3 reads
        // three skin ids, and a count of 0 or less leaves the list empty.
        skinIdCount = Serializer.LoadShort(stream);
        for (int i = 0; i < skinIdCount; i++)
        {
            short tempskin_idList;
            tempskin_idList = Serializer.LoadShort(stream);
            skin_idList.Add(tempskin_idList);
        }
        task_times = Serializer.LoadByte(stream);
        // Type and amount are each read as an int, and the amount is then cast to uint. The bits
        // Save wrote come back unchanged: 3000000000 travels as -1294967296 and is read back as
        // 3000000000.
        revive_reward.rewardType=(CommonRewardType)Serializer.LoadInt(stream);
        revive_reward.rewardAmount=(uint)Serializer.LoadInt(stream);
        select_pet_id = Serializer.LoadShort(stream);
        // Read before the task block because its value decides whether that block is present.
        task_id = Serializer.LoadShort(stream);
        if (task_id!=-1)
        {
            task_type = Serializer.LoadShort(stream);
            task_args = Serializer.LoadString(stream, "utf-8");
            task_name = Serializer.LoadString(stream, "utf-8");
            task_desc = Serializer.LoadString(stream, "utf-8");
            task_num = Serializer.LoadInt(stream);
            task_need_num = Serializer.LoadInt(stream);
            task_forward_id = Serializer.LoadInt(stream);
            isHaveTaskReward = Serializer.LoadBoolean(stream);
            // Within the task block, this flag decides whether two more ints follow.
            if (isHaveTaskReward)
            {
                task_reward = new Reward();
                task_reward.rewardType = (CommonRewardType)Serializer.LoadInt(stream);
                task_reward.rewardAmount = (uint)Serializer.LoadInt(stream);
            }
            else
            {
                task_reward = null;
            }
        }
	}

	/// <summary>
	/// The skin loop runs skinIdCount times, so skin_idList must hold at least that many ids, or
	/// indexing throws ArgumentOutOfRangeException.
	/// </summary>
	public void Save(BinaryWriter stream)
	{
        Serializer.SaveShort(stream, skinIdCount);
        for (int i = 0; i < skinIdCount; i++)
        {
            Serializer.SaveShort(stream, skin_idList[i]);
        }
        Serializer.SaveByte(stream, task_times);
        Serializer.SaveInt(stream, (int)revive_reward.rewardType);
        Serializer.SaveInt(stream, (int)revive_reward.rewardAmount);
        Serializer.SaveShort(stream, select_pet_id);
        Serializer.SaveShort(stream, task_id);
        // Must test the same sentinel as Load, or the two sides would disagree on where the next
        // field in the stream begins.
        if (task_id != -1)
        {
            Serializer.SaveShort(stream, task_type);
            Serializer.SaveString(stream, task_args, "utf-8");
            Serializer.SaveString(stream, task_name, "utf-8");
            Serializer.SaveString(stream, task_desc, "utf-8");
            Serializer.SaveInt(stream, task_num);
            Serializer.SaveInt(stream, task_need_num);
            Serializer.SaveInt(stream, task_forward_id);
            Serializer.SaveBoolean(stream, isHaveTaskReward);
            // When the flag is true, task_reward must be non-null, because its fields are read
            // here.
            if (isHaveTaskReward)
            {
                Serializer.SaveInt(stream, (int)task_reward.rewardType);
                Serializer.SaveInt(stream, (int)task_reward.rewardAmount);
            }
        }
	}

    /// <summary>
    /// task_id stays at its default of 0, so saving a freshly built bean writes a full task block
    /// unless task_id is first set to -1.
    /// </summary>
    public UserPetInfoClientBean()
    {
        skin_idList = new List<short>();
        // Required because Load writes into revive_reward's existing fields rather than replacing
        // the object.
        revive_reward = new Reward();
        task_name = string.Empty;
        task_desc = string.Empty;
        // The task counters start at -1, and Load replaces them only when the stream carries a
        // task block.
        task_num = -1;
        task_need_num = -1;
        task_forward_id = -1;
    }
}

/// <summary>
/// Holds one pet's state, including feed timing, an optional reward and three lists: extra skill
/// ids with a byte count, special skins with a byte count, and skin ids with a short count.
/// </summary>
public sealed class UserPetClientBean
{
	public short pet_id;
	public string pet_name;
	public short pet_level;
	public short pet_hp;
	public short pet_exp;
	public short pet_max_exp;
	public short pet_owner_skill_id;
	public byte feed_times;
	public int last_feed_wait_time;
	public int last_feed_max_wait_time;
	public byte receive_reward_times;
	public bool isHaveReward;
	public Reward reward;
	/// <summary>
	/// A byte count, so the wire can describe at most 255 extra skills.
	/// </summary>
	public byte petExtraSkillCount;
	public List<short> pet_extra_skillList;
	public short pet_skin_id;
	/// <summary>
	/// A byte count for pet_special_skinList, so at most 255 entries.
	/// </summary>
	public byte petSpSkinCount;
	public List<PetSpecialSkinData> pet_special_skinList;
	/// <summary>
	/// A short count, so at most 32767 skin ids.
	/// </summary>
	public short skinIdCount;
	public List<short> skin_idList;

	/// <summary>
	/// Adds sizes in Save's order. The optional reward counts only when reward is set, and each
	/// special skin adds a short and an int, matching the inline calls in Load and Save.
	/// </summary>
	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetShortLength(pet_id);
        length += Serializer.GetStringLength(pet_name, "utf-8");
        length += Serializer.GetShortLength(pet_level);
        length += Serializer.GetShortLength(pet_hp);
        length += Serializer.GetShortLength(pet_exp);
        length += Serializer.GetShortLength(pet_max_exp);
        length += Serializer.GetShortLength(pet_owner_skill_id);
        length += Serializer.GetByteLength(feed_times);
        length += Serializer.GetIntLength(last_feed_wait_time);
        length += Serializer.GetIntLength(last_feed_max_wait_time);
        length += Serializer.GetByteLength(receive_reward_times);
        length += Serializer.GetBooleanLength(isHaveReward);
        if (reward!=null)
        {
            length += Serializer.GetUIntLength((uint)reward.rewardType);
            length += Serializer.GetUIntLength(reward.rewardAmount);
        }
        length += Serializer.GetByteLength(petExtraSkillCount);
        for (int i = 0; i < pet_extra_skillList.Count; i++)
        {
            length += Serializer.GetShortLength(pet_extra_skillList[i]);
        }
        length += Serializer.GetShortLength(pet_skin_id);
        length += Serializer.GetByteLength(petSpSkinCount);
        for (int i = 0; i < pet_special_skinList.Count; i++)
        {
            PetSpecialSkinData item = pet_special_skinList[i];
            length += Serializer.GetShortLength(item.skin_id);
            length += Serializer.GetIntLength(item.last_time);
        }
        length += Serializer.GetShortLength(skinIdCount);
        for (int i = 0; i < skin_idList.Count; i++)
        {
            var item = skin_idList[i];
            length += Serializer.GetShortLength(item);
        }
        return length;
	}

	public void Load(BinaryReader stream)
	{
        pet_id = Serializer.LoadShort(stream);
        pet_name = Serializer.LoadString(stream, "utf-8");
        pet_level = Serializer.LoadShort(stream);
        pet_hp = Serializer.LoadShort(stream);
        pet_exp = Serializer.LoadShort(stream);
        pet_max_exp = Serializer.LoadShort(stream);
        pet_owner_skill_id = Serializer.LoadShort(stream);
        feed_times = Serializer.LoadByte(stream);
        last_feed_wait_time = Serializer.LoadInt(stream);
        last_feed_max_wait_time = Serializer.LoadInt(stream);
        receive_reward_times = Serializer.LoadByte(stream);
        isHaveReward = Serializer.LoadBoolean(stream);
        // When the flag is false, reward is set to null so that a reward from an earlier Load does
        // not remain.
        if (isHaveReward)
        {
            reward = new Reward();
            reward.rewardType = (CommonRewardType)Serializer.LoadInt(stream);
            reward.rewardAmount = (uint)Serializer.LoadInt(stream);
        }
        else
        {
            reward = null;
        }
        // Each list is cleared before its count is read, so a reused bean does not append to old
        // data.
        pet_extra_skillList.Clear();
        petExtraSkillCount = Serializer.LoadByte(stream);
        for (int i = 0; i < petExtraSkillCount; i++)
        {
            short temppet_extra_skillList;
            temppet_extra_skillList = Serializer.LoadShort(stream);
            pet_extra_skillList.Add(temppet_extra_skillList);
        }
        pet_skin_id = Serializer.LoadShort(stream);
        pet_special_skinList.Clear();
        petSpSkinCount = Serializer.LoadByte(stream);
        // Builds each PetSpecialSkinData inline, reading a short then an int, the same order
        // PetSpecialSkinData.Load uses.
        for (int i = 0; i < petSpSkinCount; i++)
        {
            var tmp_item = new PetSpecialSkinData();
            tmp_item.skin_id = Serializer.LoadShort(stream);
            tmp_item.last_time = Serializer.LoadInt(stream);
            pet_special_skinList.Add(tmp_item);
        }
        skin_idList.Clear();
        // Unlike the two counts above, this count is a short rather than a byte.
        skinIdCount = Serializer.LoadShort(stream);
        for (int i = 0; i < skinIdCount; i++)
        {
            short tmp_item;
            tmp_item = Serializer.LoadShort(stream);
            skin_idList.Add(tmp_item);
        }
	}

	/// <summary>
	/// Each count comes from its list, so the count fields need not be updated before saving. Each
	/// cast keeps only the low bits, so the lists must stay within 255, 255 and 32767 entries to
	/// read back correctly.
	/// </summary>
	public void Save(BinaryWriter stream)
	{
        Serializer.SaveShort(stream, pet_id);
        Serializer.SaveString(stream, pet_name);
        Serializer.SaveShort(stream, pet_level);
        Serializer.SaveShort(stream, pet_hp);
        Serializer.SaveShort(stream, pet_exp);
        Serializer.SaveShort(stream, pet_max_exp);
        Serializer.SaveShort(stream, pet_owner_skill_id);
        Serializer.SaveByte(stream, feed_times);
        Serializer.SaveInt(stream, last_feed_wait_time);
        Serializer.SaveInt(stream, last_feed_max_wait_time);
        Serializer.SaveByte(stream, receive_reward_times);
        Serializer.SaveBoolean(stream, isHaveReward);
        // reward must be non-null whenever isHaveReward is true.
        if (isHaveReward)
        {
            Serializer.SaveInt(stream, (int)reward.rewardType);
            Serializer.SaveInt(stream, (int)reward.rewardAmount);
        }
        // The count is a single byte taken from the list's own Count rather than from
        // petExtraSkillCount.
        Serializer.SaveByte(stream, (byte)pet_extra_skillList.Count);
        foreach (var item in pet_extra_skillList)
        { 
            Serializer.SaveShort(stream, item);
        }
        Serializer.SaveShort(stream, pet_skin_id);
        // Special skins use the same byte cast. A list of 256 would be written with a count of 0.
        Serializer.SaveByte(stream, (byte)pet_special_skinList.Count);
        foreach (var item in pet_special_skinList)
        {
            Serializer.SaveShort(stream, item.skin_id);
            Serializer.SaveInt(stream, item.last_time);
        }
        // A list larger than 32767 would wrap to a negative count, which Load's loop treats as an
        // empty list.
        Serializer.SaveShort(stream, (short)skin_idList.Count);
        for (int i = 0; i < skin_idList.Count; i++)
        {
            Serializer.SaveShort(stream, skin_idList[i]);
        }
	}

    /// <summary>
    /// The wait timers start at -1. The lists are created here because Load clears and appends to
    /// them without checking for null.
    /// </summary>
    public UserPetClientBean()
    {
        last_feed_wait_time = -1;
        last_feed_max_wait_time = -1;
        pet_extra_skillList = new List<short>();
        pet_special_skinList = new List<PetSpecialSkinData>();
        skin_idList = new List<short>();
    }
}

/// <summary>
/// A level range from min to max with the rewards granted for it. Each reward here is a short type
/// and an int amount, narrower than the two-int form the pet classes use, so the two encodings
/// cannot be mixed.
/// </summary>
public sealed class DailyLevelRewardInfoBean
{
	public short min;
	public short max;
	/// <summary>
	/// Count written before rewardList. Save loops this many times, so the value must not exceed
	/// rewardList.Count.
	/// </summary>
	public byte rewardListCount;
	public List<Reward> rewardList;

	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetShortLength(min);
        length += Serializer.GetShortLength(max);
        length += Serializer.GetByteLength(rewardListCount);
        for (int i = 0; i < rewardList.Count; i++)
        {
            // The type is measured as a short, matching how Save writes it.
            length += Serializer.GetShortLength((short)rewardList[i].rewardType);
            length += Serializer.GetIntLength((int)rewardList[i].rewardAmount);
        }
        return length;
	}

	public void Load(BinaryReader stream)
	{
        min = Serializer.LoadShort(stream);
        max = Serializer.LoadShort(stream);
        // Up to 255 rewards follow, each read as a short type then an int amount.
        rewardListCount = Serializer.LoadByte(stream);
        for (int i = 0; i < rewardListCount; i++)
        {
            var tmp_rewardList = new Reward();
            // The short is widened into CommonRewardType, and Save narrows it back with a (short)
            // cast, so type values outside the short range would not survive the round trip.
            tmp_rewardList.rewardType = (CommonRewardType)Serializer.LoadShort(stream);
            tmp_rewardList.rewardAmount = (uint)Serializer.LoadInt(stream);
            rewardList.Add(tmp_rewardList);
        }
	}

	public void Save(BinaryWriter stream)
	{
        Serializer.SaveShort(stream, min);
        Serializer.SaveShort(stream, max);
        Serializer.SaveByte(stream, rewardListCount);
        for (int i = 0; i < rewardListCount; i++)
        {
            Serializer.SaveShort(stream, (short)rewardList[i].rewardType);
            Serializer.SaveInt(stream, (int)rewardList[i].rewardAmount);
        }
	}

    public DailyLevelRewardInfoBean()
    {
        rewardList = new List<Reward>();
    }
}

/// <summary>
/// Two ints, receive_info then collect_sum, kept in the same order in all three methods.
/// </summary>
public sealed class DailyLevelCollectRewardReceive
{
	public int receive_info;
	public int collect_sum;

	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetIntLength(receive_info);
        length += Serializer.GetIntLength(collect_sum);
        return length;
	}

	public void Load(BinaryReader stream)
	{
        receive_info = Serializer.LoadInt(stream);
        collect_sum = Serializer.LoadInt(stream);
	}

	public void Save(BinaryWriter stream)
	{
        Serializer.SaveInt(stream, receive_info);
        Serializer.SaveInt(stream, collect_sum);
	}
}

/// <summary>
/// The key comes first on the wire, ahead of its rewards.
/// </summary>
public sealed class DailyLevelCollectRewardInfo
{
	/// <summary>
	/// Filled by Load after _key is read. Its Count supplies the count byte that Save writes.
	/// </summary>
	public List<Reward> _rewardList;
	public int _key;

	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetIntLength(_key);
        // The count is measured from the list size cast to byte, matching Save, so the list should
        // stay within 255 entries.
        length += Serializer.GetByteLength((byte)_rewardList.Count);
        foreach (Reward reward in _rewardList)
        {
            length += Serializer.GetShortLength((short)reward.rewardType);
            length += Serializer.GetIntLength((int)reward.rewardAmount);
        }
        return length;
	}

	public void Load(BinaryReader stream)
	{
        // No count field is stored in the object, because Save takes the count from the list.
        byte _rewardListSize;

        _key = Serializer.LoadInt(stream);
        _rewardListSize = Serializer.LoadByte(stream);
        // For example, a size byte of 2 reads two pairs, each a short type followed by an int
        // amount.
        for (int i = 0; i < _rewardListSize; i++)
        {
            var tmp_rewardList = new Reward();
            tmp_rewardList.rewardType = (CommonRewardType)Serializer.LoadShort(stream);
            tmp_rewardList.rewardAmount = (uint)Serializer.LoadInt(stream);

            _rewardList.Add(tmp_rewardList);
        }
	}

	public void Save(BinaryWriter stream)
	{
        Serializer.SaveInt(stream, _key);
        // A list of 256 rewards would be written with a count byte of 0.
        Serializer.SaveByte(stream, (byte)_rewardList.Count);
        foreach (Reward reward in _rewardList)
        {
            Serializer.SaveShort(stream, (short)reward.rewardType);
            Serializer.SaveInt(stream, (int)reward.rewardAmount);
        }
	}

    public DailyLevelCollectRewardInfo()
    {
        // Created here because Load appends to this list.
        _rewardList = new List<Reward>();
    }
}

/// <summary>
/// One leaderboard row: a long user number, three strings, then score and rank as ints.
/// </summary>
public sealed class DailyLevelRank
{
	public long userNum;
	public string userMid;
	public string name;
	public string avatarUrl;
	public int score;
	public int rank;

	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetLongLength(userNum);
        length += Serializer.GetStringLength(userMid, "utf-8");
        length += Serializer.GetStringLength(name, "utf-8");
        length += Serializer.GetStringLength(avatarUrl, "utf-8");
        length += Serializer.GetIntLength(score);
        length += Serializer.GetIntLength(rank);
        return length;
	}

	public void Load(BinaryReader stream)
	{
        userNum = Serializer.LoadLong(stream);
        userMid = Serializer.LoadString(stream);
        name = Serializer.LoadString(stream, "utf-8");
        avatarUrl = Serializer.LoadString(stream, "utf-8");
        score = Serializer.LoadInt(stream);
        rank = Serializer.LoadInt(stream);
	}

	public void Save(BinaryWriter stream)
	{
        Serializer.SaveLong(stream, userNum);
        Serializer.SaveString(stream, userMid, "utf-8");
        Serializer.SaveString(stream, name, "utf-8");
        Serializer.SaveString(stream, avatarUrl, "utf-8");
        Serializer.SaveInt(stream, score);
        Serializer.SaveInt(stream, rank);
	}
}

/// <summary>
/// Uses the same row layout as DailyLevelRank except that the int score is replaced by a short
/// kingTimes, so the two record types cannot share a reader.
/// </summary>
public sealed class DailyLevelKingRank
{
	public long userNum;
	public string userMid;
	public string name;
	public string avatarUrl;
	public short kingTimes;
	public int rank;

	public int GetLength()
	{
        int length = 0;
        length += Serializer.GetLongLength(userNum);
        length += Serializer.GetStringLength(userMid, "utf-8");
        length += Serializer.GetStringLength(name, "utf-8");
        length += Serializer.GetStringLength(avatarUrl, "utf-8");
        length += Serializer.GetShortLength(kingTimes);
        length += Serializer.GetIntLength(rank);
        return length;
	}

	/// <summary>
	/// kingTimes is read as a short, after the three strings and before the int rank, which is the
	/// order Save writes them.
	/// </summary>
	public void Load(BinaryReader stream)
	{
        userNum = Serializer.LoadLong(stream);
        userMid = Serializer.LoadString(stream);
        name = Serializer.LoadString(stream, "utf-8");
        avatarUrl = Serializer.LoadString(stream, "utf-8");
        kingTimes = Serializer.LoadShort(stream);
        rank = Serializer.LoadInt(stream);
	}

	public void Save(BinaryWriter stream)
	{
        Serializer.SaveLong(stream, userNum);
        Serializer.SaveString(stream, userMid, "utf-8");
        Serializer.SaveString(stream, name, "utf-8");
        Serializer.SaveString(stream, avatarUrl, "utf-8");
        Serializer.SaveShort(stream, kingTimes);
        Serializer.SaveInt(stream, rank);
	}
}
