/*
 * Serializes one turn-table task together with its progress, nMsgID 105710002. It flattens a
 * TurnTableTask and the TurnTableTaskBean it holds into ten wire fields. Seven come from the bean
 * (ID, name, description, goal description, goal, reward type, reward amount), followed by the
 * task's progress, completed and received values. GetLength, Save and Load keep that order. The
 * bean's type and preTaskId are not sent, so after Load they keep their default of 0.
 */
using System;
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RES_TurnTableTask : IMessage
{
    public const int nMsgID = 105710002;

    bool bSubMessageFlag = false;

    //==========================================================================================
    // Members
    //==========================================================================================

    public TurnTableTask turnTableTask;

    //==========================================================================================
    // RENVIVIA Methods
    //==========================================================================================

    public RES_TurnTableTask()
    {
        // Starting with a task object keeps GetLength and Save from dereferencing a null
        // turnTableTask before any Load.
        this.turnTableTask = new TurnTableTask();
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!this.bSubMessageFlag)
            nLength += Serializer.GetIntLength(RES_TurnTableTask.nMsgID);

        // A task without a bean is measured as a default bean, exactly as Save writes it, so the
        // length still matches the bytes. Its reward type counts as 1 from the bean's initializer,
        // and the other ints count as 0.
        TurnTableTaskBean turnTableTaskBean = this.turnTableTask.getTurnTableTaskBean();
        if (turnTableTaskBean == null) {
            turnTableTaskBean = new TurnTableTaskBean();
        }

        nLength += Serializer.GetIntLength(turnTableTaskBean.getId());
        nLength += Serializer.GetStringLength(turnTableTaskBean.getName(), "utf-8");
        nLength += Serializer.GetStringLength(turnTableTaskBean.getDesc(), "utf-8");
        nLength += Serializer.GetStringLength(turnTableTaskBean.getGoalDesc(), "utf-8");
        nLength += Serializer.GetIntLength(turnTableTaskBean.getGoal());
        nLength += Serializer.GetIntLength(turnTableTaskBean.getRewardType());
        nLength += Serializer.GetIntLength(turnTableTaskBean.getRewardAmount());
        nLength += Serializer.GetIntLength(this.turnTableTask.getProgress());
        nLength += Serializer.GetBooleanLength(this.turnTableTask.isCompleted());
        nLength += Serializer.GetBooleanLength(this.turnTableTask.isReceived());
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
            Serializer.SaveInt(stream, RES_TurnTableTask.nMsgID);

        // This must mirror the null fallback in GetLength; if only one method substituted a bean,
        // the computed length and the written bytes could disagree.
        TurnTableTaskBean turnTableTaskBean = this.turnTableTask.getTurnTableTaskBean();
        if (turnTableTaskBean == null) {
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
        if (!this.bSubMessageFlag)
        {
            Int32 nCheckID = IPAddress.NetworkToHostOrder(Stream.ReadInt32());
            if (nCheckID != RES_TurnTableTask.nMsgID)
                throw new RENVIVIAException("RES_TurnTableTask.Load() - Invalid message identifier");
        }

        // Every Load builds a new task and bean. The bean is attached before its setters run, so
        // the task holds the same object that is being filled.
        this.turnTableTask = new TurnTableTask();

        TurnTableTaskBean turnTableTaskBean = new TurnTableTaskBean();
        this.turnTableTask.setTurnTableTaskBean(turnTableTaskBean);

        turnTableTaskBean.setId(Serializer.LoadInt(Stream));
        turnTableTaskBean.setName(Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setDesc(Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setGoalDesc(Serializer.LoadString(Stream, "utf-8"));
        turnTableTaskBean.setGoal(Serializer.LoadInt(Stream));
        turnTableTaskBean.setRewardType(Serializer.LoadInt(Stream));
        turnTableTaskBean.setRewardAmount(Serializer.LoadInt(Stream));

        // These three values belong to the task itself and come after all bean fields, matching
        // Save.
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
