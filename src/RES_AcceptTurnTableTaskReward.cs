/*
 * Encodes and decodes the reply to accepting a turn table task reward. It carries nErrCode,
 * nUserNo, turnTableId, period and remainAmount, then the task flattened into its bean's Id, three
 * UTF-8 strings and three ints, and finally the task's progress and two flags. GetLength, Save and
 * Load must visit these fields in one order, so a field added to one method has to go in at the
 * same place in the other two. The nested task is written field by field, not through the message
 * helpers, so it carries no ID of its own.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using Serializer = RENVIVIA.Translator.Serializer;

public class RES_AcceptTurnTableTaskReward : IMessage
{
    public const int nMsgID = 10601;
    /// <summary>
    /// True when the message is embedded in another one; the ID is then left out of the length, the
    /// output and the input.
    /// </summary>
    private bool bSubMessageFlag;
    public int nErrCode;
    public long nUserNo;
    public int turnTableId;
    public int period;
    public long remainAmount;
    /// <summary>
    /// Set by the constructor and replaced on every Load. GetLength and Save read it without a null
    /// check, so it must hold an object.
    /// </summary>
    public TurnTableTask turnTableTask;

    public RES_AcceptTurnTableTaskReward()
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
            intLength += Serializer.GetIntLength(nMsgID);
        }
        intLength += Serializer.GetIntLength(this.nErrCode);
        intLength += Serializer.GetLongLength(this.nUserNo);
        intLength += Serializer.GetIntLength(this.turnTableId);
        intLength += Serializer.GetIntLength(this.period);
        intLength += Serializer.GetLongLength(this.remainAmount);
        // A task without a bean is measured as a new default bean. This keeps the length in step
        // with Save, which makes the same substitution.
        TurnTableTaskBean turnTableTaskBean = this.turnTableTask.getTurnTableTaskBean();
        if (turnTableTaskBean == null)
        {
            turnTableTaskBean = new TurnTableTaskBean();
        }
        intLength += Serializer.GetIntLength(turnTableTaskBean.getId());
        intLength += Serializer.GetStringLength(turnTableTaskBean.getName(), "utf-8");
        intLength += Serializer.GetStringLength(turnTableTaskBean.getDesc(), "utf-8");
        intLength += Serializer.GetStringLength(turnTableTaskBean.getGoalDesc(), "utf-8");
        intLength += Serializer.GetIntLength(turnTableTaskBean.getGoal());
        intLength += Serializer.GetIntLength(turnTableTaskBean.getRewardType());
        intLength += Serializer.GetIntLength(turnTableTaskBean.getRewardAmount());
        intLength += Serializer.GetIntLength(this.turnTableTask.getProgress());
        intLength += Serializer.GetBooleanLength(this.turnTableTask.isCompleted());
        return (intLength + Serializer.GetBooleanLength(this.turnTableTask.isReceived()));
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            Serializer.SaveInt(stream, nMsgID);
        }
        Serializer.SaveInt(stream, this.nErrCode);
        Serializer.SaveLong(stream, this.nUserNo);
        Serializer.SaveInt(stream, this.turnTableId);
        Serializer.SaveInt(stream, this.period);
        Serializer.SaveLong(stream, this.remainAmount);
        TurnTableTaskBean turnTableTaskBean = this.turnTableTask.getTurnTableTaskBean();
        if (turnTableTaskBean == null)
        {
            // The substituted bean exists only as a local. The task still has a null bean after
            // Save, while the default bean's fields are written.
            turnTableTaskBean = new TurnTableTaskBean();
        }
        Serializer.SaveInt(stream, turnTableTaskBean.getId());
        Serializer.SaveString(stream, turnTableTaskBean.getName(), "utf-8");
        Serializer.SaveString(stream, turnTableTaskBean.getDesc(), "utf-8");
        Serializer.SaveString(stream, turnTableTaskBean.getGoalDesc(), "utf-8");
        Serializer.SaveInt(stream, turnTableTaskBean.getGoal());
        Serializer.SaveInt(stream, turnTableTaskBean.getRewardType());
        Serializer.SaveInt(stream, turnTableTaskBean.getRewardAmount());
        Serializer.SaveInt(stream, this.turnTableTask.getProgress());
        Serializer.SaveBoolean(stream, this.turnTableTask.isCompleted());
        Serializer.SaveBoolean(stream, this.turnTableTask.isReceived());
    }

    public override void Load(BinaryReader Stream)
    {
        if (!this.bSubMessageFlag && (IPAddress.NetworkToHostOrder(Stream.ReadInt32()) != nMsgID))
        {
            throw new RENVIVIAException("RES_AcceptTurnTableTaskReward.Load() - Invalid message identifier");
        }
        this.nErrCode = Serializer.LoadInt(Stream);
        this.nUserNo = Serializer.LoadLong(Stream);
        this.turnTableId = Serializer.LoadInt(Stream);
        this.period = Serializer.LoadInt(Stream);
        this.remainAmount = Serializer.LoadLong(Stream);
        // Load builds a new task and bean instead of filling the existing ones. A reference to the
        // old turnTableTask taken before Load therefore does not see the decoded values.
        this.turnTableTask = new TurnTableTask();
        TurnTableTaskBean turnTableTaskBean = new TurnTableTaskBean();
        this.turnTableTask.setTurnTableTaskBean(turnTableTaskBean);
        // Bean fields are read in the order Save wrote them: Id, Name, Desc, GoalDesc, Goal,
        // RewardType, RewardAmount.
        turnTableTaskBean.setId(Serializer.LoadInt(Stream));
        turnTableTaskBean.setName(Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setDesc(Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setGoalDesc(Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setGoal(Serializer.LoadInt(Stream));
        turnTableTaskBean.setRewardType(Serializer.LoadInt(Stream));
        turnTableTaskBean.setRewardAmount(Serializer.LoadInt(Stream));
        // Progress and the two flags belong to the task itself, not the bean, and come last.
        this.turnTableTask.setProgress(Serializer.LoadInt(Stream));
        this.turnTableTask.setCompleted(Serializer.LoadBoolean(Stream));
        this.turnTableTask.setReceived(Serializer.LoadBoolean(Stream));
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
