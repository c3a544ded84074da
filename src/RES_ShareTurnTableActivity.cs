/*
 * Encodes and decodes the reply to REQ_ShareTurnTableActivity, whose ID 0x2973 (10611) is one
 * above the request's. After nErrCode, nUserNo, turnTableId and period, it carries a turn table
 * task written field by field. The task layout is the same one RES_AcceptTurnTableTaskReward uses,
 * but this message has no remainAmount. GetLength, Save and Load keep one field order, and the
 * leading ID takes part only while bSubMessageFlag is false.
 */
using System.IO;
using RENVIVIA;

public sealed class RES_ShareTurnTableActivity : IMessage
{
    public const int nMsgID = 0x2973;
    /// <summary>
    /// Must be set before Load as well as before Save, because Load checks it to decide whether the
    /// first int in the stream is the ID.
    /// </summary>
    private bool bSubMessageFlag;
    public int nErrCode;
    public long nUserNo;
    public int turnTableId;
    public int period;
    /// <summary>
    /// Created non-null by the constructor. Load swaps in a new object, so code holding the
    /// previous task keeps the old values.
    /// </summary>
    public TurnTableTask turnTableTask;

    public RES_ShareTurnTableActivity()
    {
        this.turnTableTask = new TurnTableTask();
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int intLength = 0;
        if (!this.bSubMessageFlag)
        {
            intLength += RENVIVIA.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Fields before the task are counted in the order Save and Load handle them: nErrCode,
        // nUserNo, turnTableId, period.
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(this.nErrCode);
        intLength += RENVIVIA.Translator.Serializer.GetLongLength(this.nUserNo);
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(this.turnTableId);
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(this.period);
        // A task with no bean is measured as if its bean were a new default one, matching the
        // substitution in Save.
        TurnTableTaskBean turnTableTaskBean = this.turnTableTask.getTurnTableTaskBean();
        if (turnTableTaskBean == null)
        {
            turnTableTaskBean = new TurnTableTaskBean();
        }
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(turnTableTaskBean.getId());
        intLength += RENVIVIA.Translator.Serializer.GetStringLength(turnTableTaskBean.getName(), "utf-8");
        intLength += RENVIVIA.Translator.Serializer.GetStringLength(turnTableTaskBean.getDesc(), "utf-8");
        intLength += RENVIVIA.Translator.Serializer.GetStringLength(turnTableTaskBean.getGoalDesc(), "utf-8");
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(turnTableTaskBean.getGoal());
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(turnTableTaskBean.getRewardType());
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(turnTableTaskBean.getRewardAmount());
        // Progress and the two booleans come from the task itself, not from its bean.
        intLength += RENVIVIA.Translator.Serializer.GetIntLength(this.turnTableTask.getProgress());
        intLength += RENVIVIA.Translator.Serializer.GetBooleanLength(this.turnTableTask.isCompleted());
        return (intLength + RENVIVIA.Translator.Serializer.GetBooleanLength(this.turnTableTask.isReceived()));
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            RENVIVIA.Translator.Serializer.SaveInt(stream, nMsgID);
        }
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.nErrCode);
        RENVIVIA.Translator.Serializer.SaveLong(stream, this.nUserNo);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.turnTableId);
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.period);
        // Save repeats the null-bean substitution from GetLength. The default bean stays local, so
        // the task is left without a bean.
        TurnTableTaskBean turnTableTaskBean = this.turnTableTask.getTurnTableTaskBean();
        if (turnTableTaskBean == null)
        {
            turnTableTaskBean = new TurnTableTaskBean();
        }
        // The bean's Id, three UTF-8 strings and three ints come before the task's progress and
        // flags, and Load reads them back in exactly this order.
        RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableTaskBean.getId());
        RENVIVIA.Translator.Serializer.SaveString(stream, turnTableTaskBean.getName(), "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, turnTableTaskBean.getDesc(), "utf-8");
        RENVIVIA.Translator.Serializer.SaveString(stream, turnTableTaskBean.getGoalDesc(), "utf-8");
        RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableTaskBean.getGoal());
        RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableTaskBean.getRewardType());
        RENVIVIA.Translator.Serializer.SaveInt(stream, turnTableTaskBean.getRewardAmount());
        RENVIVIA.Translator.Serializer.SaveInt(stream, this.turnTableTask.getProgress());
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.turnTableTask.isCompleted());
        RENVIVIA.Translator.Serializer.SaveBoolean(stream, this.turnTableTask.isReceived());
    }

    public override void Load(BinaryReader Stream)
    {
        // A wrong ID throws RENVIVIAException before any field is read.
        if (!this.bSubMessageFlag && (System.Net.IPAddress.NetworkToHostOrder(Stream.ReadInt32()) != nMsgID))
        {
            throw new RENVIVIAException("RES_ShareTurnTableActivity.Load() - Invalid message identifier");
        }
        // Fields are read in the same order Save wrote them; reading one out of order would shift
        // every value after it.
        this.nErrCode = RENVIVIA.Translator.Serializer.LoadInt(Stream);
        this.nUserNo = RENVIVIA.Translator.Serializer.LoadLong(Stream);
        this.turnTableId = RENVIVIA.Translator.Serializer.LoadInt(Stream);
        this.period = RENVIVIA.Translator.Serializer.LoadInt(Stream);
        // A new task and bean replace the previous turnTableTask, so every Load fills new objects
        // rather than the old ones.
        this.turnTableTask = new TurnTableTask();
        TurnTableTaskBean turnTableTaskBean = new TurnTableTaskBean();
        this.turnTableTask.setTurnTableTaskBean(turnTableTaskBean);
        // Bean fields follow: Id, Name, Desc, GoalDesc, Goal, RewardType, RewardAmount.
        turnTableTaskBean.setId(RENVIVIA.Translator.Serializer.LoadInt(Stream));
        turnTableTaskBean.setName(RENVIVIA.Translator.Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setDesc(RENVIVIA.Translator.Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setGoalDesc(RENVIVIA.Translator.Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setGoal(RENVIVIA.Translator.Serializer.LoadInt(Stream));
        turnTableTaskBean.setRewardType(RENVIVIA.Translator.Serializer.LoadInt(Stream));
        turnTableTaskBean.setRewardAmount(RENVIVIA.Translator.Serializer.LoadInt(Stream));
        // The last three values belong to the task, not the bean.
        this.turnTableTask.setProgress(RENVIVIA.Translator.Serializer.LoadInt(Stream));
        this.turnTableTask.setCompleted(RENVIVIA.Translator.Serializer.LoadBoolean(Stream));
        this.turnTableTask.setReceived(RENVIVIA.Translator.Serializer.LoadBoolean(Stream));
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
