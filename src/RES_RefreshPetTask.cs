/// <summary>
/// Response message 10847 reporting a pet task, with a layered body. nErrCode is always present;
/// task_times and task_id follow only when nErrCode is 0; the rest of the task follows only when
/// task_id is not -1. The body ends with a presence flag and, if that flag is set, the reward's
/// type and amount. GetLength, Save and Load test the same conditions in the same order, so a
/// change to one branch must be made in all three.
/// </summary>
public sealed class RES_RefreshPetTask : RENVIVIA.IMessage
{

    public const int nMsgID = 10847;

    private bool bSubMessageFlag;

    /// <summary>
    /// Zero means the task fields follow; any other value ends the body right after this int.
    /// </summary>
    public int nErrCode;

    public byte task_times;

    /// <summary>
    /// A value of -1 ends the body after this field, so none of the task fields declared below it
    /// are sent.
    /// </summary>
    public short task_id;

    public short task_type;

    public string task_name = string.Empty;

    public string task_desc = string.Empty;

    /// <summary>
    /// On a new instance, these -1 defaults remain whenever Load stops before reaching these
    /// fields.
    /// </summary>
    public int task_num = -1;

    public int task_need_num = -1;

    public int task_forward_id = -1;

    /// <summary>
    /// Null is sent as a false flag with no reward data, and when Load reads a false flag it sets
    /// this back to null.
    /// </summary>
    public Reward task_reward;

    /// <summary>
    /// Starts null, unlike task_name and task_desc.
    /// </summary>
    public string task_args;

    public RES_RefreshPetTask()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return 10847;
    }

    public override string GetName()
    {
        return "RES_RefreshPetTask";
    }

    public override int GetLength()
    {
        int num = 0;
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            num += RENVIVIA.Translator.Serializer.GetIntLength(10847);
        }
        num += RENVIVIA.Translator.Serializer.GetIntLength(this.nErrCode);
        // Example: nErrCode 3 gives only the header and this int; nErrCode 0 with task_id -1 adds
        // just the byte and the short.
        bool flag2 = this.nErrCode == 0;
        if (flag2)
        {
            num += RENVIVIA.Translator.Serializer.GetByteLength(this.task_times);
            num += RENVIVIA.Translator.Serializer.GetShortLength(this.task_id);
            bool flag3 = this.task_id != -1;
            if (flag3)
            {
                num += RENVIVIA.Translator.Serializer.GetShortLength(this.task_type);
                num += RENVIVIA.Translator.Serializer.GetStringLength(this.task_args, "utf-8");
                num += RENVIVIA.Translator.Serializer.GetStringLength(this.task_name, "utf-8");
                num += RENVIVIA.Translator.Serializer.GetStringLength(this.task_desc, "utf-8");
                num += RENVIVIA.Translator.Serializer.GetIntLength(this.task_num);
                num += RENVIVIA.Translator.Serializer.GetIntLength(this.task_need_num);
                num += RENVIVIA.Translator.Serializer.GetIntLength(this.task_forward_id);
                bool flag4 = this.task_reward != null;
                if (flag4)
                {
                    num += RENVIVIA.Translator.Serializer.GetBooleanLength(true);
                    // Both reward values are counted as ints, matching the casts that Save uses.
                    num += RENVIVIA.Translator.Serializer.GetIntLength((int)this.task_reward.rewardType);
                    num += RENVIVIA.Translator.Serializer.GetIntLength((int)this.task_reward.rewardAmount);
                }
                else
                {
                    num += RENVIVIA.Translator.Serializer.GetBooleanLength(false);
                }
            }
        }
        return num;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(10847));
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.nErrCode);
        bool flag2 = this.nErrCode == 0;
        if (flag2)
        {
            RENVIVIA.Translator.Serializer.SaveByte(stream, this.task_times);
            // task_id is written even when it is -1, so the receiver can read it and learn that no
            // task details follow.
            RENVIVIA.Translator.Serializer.SaveShort(stream, this.task_id);
            bool flag3 = this.task_id != -1;
            if (flag3)
            {
                RENVIVIA.Translator.Serializer.SaveShort(stream, this.task_type);
                // task_args goes out before task_name and task_desc even though it is declared
                // after them, and Load reads it in that same slot.
                RENVIVIA.Translator.Serializer.SaveString(stream, this.task_args, "utf-8");
                RENVIVIA.Translator.Serializer.SaveString(stream, this.task_name, "utf-8");
                RENVIVIA.Translator.Serializer.SaveString(stream, this.task_desc, "utf-8");
                RENVIVIA.Translator.Serializer.SaveInt(stream, this.task_num);
                RENVIVIA.Translator.Serializer.SaveInt(stream, this.task_need_num);
                RENVIVIA.Translator.Serializer.SaveInt(stream, this.task_forward_id);
                bool flag4 = this.task_reward != null;
                if (flag4)
                {
                    RENVIVIA.Translator.Serializer.SaveBoolean(stream, true);
                    RENVIVIA.Translator.Serializer.SaveInt(stream, (int)this.task_reward.rewardType);
                    // rewardAmount is a uint cast to int; in an unchecked context 3000000000 is
                    // written as -1294967296, and Load's cast back to uint restores 3000000000.
                    RENVIVIA.Translator.Serializer.SaveInt(stream, (int)this.task_reward.rewardAmount);
                }
                else
                {
                    RENVIVIA.Translator.Serializer.SaveBoolean(stream, false);
                }
            }
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        bool flag = !this.bSubMessageFlag;
        if (flag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            bool flag2 = num != 10847;
            if (flag2)
            {
                throw new RENVIVIA.RENVIVIAException("RES_RefreshPetTask.Load() - Invalid message identifier");
            }
        }
        // Load assigns only the fields it reaches, so on a reused instance the fields past a
        // nonzero nErrCode or a task_id of -1 keep their older values.
        this.nErrCode = RENVIVIA.Translator.Serializer.LoadInt(stream);
        bool flag3 = this.nErrCode == 0;
        if (flag3)
        {
            this.task_times = RENVIVIA.Translator.Serializer.LoadByte(stream);
            this.task_id = RENVIVIA.Translator.Serializer.LoadShort(stream);
            bool flag4 = this.task_id != -1;
            if (flag4)
            {
                this.task_type = RENVIVIA.Translator.Serializer.LoadShort(stream);
                this.task_args = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
                this.task_name = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
                this.task_desc = RENVIVIA.Translator.Serializer.LoadString(stream, "utf-8");
                this.task_num = RENVIVIA.Translator.Serializer.LoadInt(stream);
                this.task_need_num = RENVIVIA.Translator.Serializer.LoadInt(stream);
                this.task_forward_id = RENVIVIA.Translator.Serializer.LoadInt(stream);
                bool flag5 = RENVIVIA.Translator.Serializer.LoadBoolean(stream);
                bool flag6 = flag5;
                if (flag6)
                {
                    // A fresh Reward is built on each load rather than filling an existing one.
                    this.task_reward = new Reward();
                    this.task_reward.rewardType = (CommonRewardType)RENVIVIA.Translator.Serializer.LoadInt(stream);
                    this.task_reward.rewardAmount = (uint)RENVIVIA.Translator.Serializer.LoadInt(stream);
                }
                else
                {
                    this.task_reward = null;
                }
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
