/// <summary>
/// 幸运转盘任务
/// </summary>
public class TurnTableTask
{
    /// <summary>
    /// 转盘任务配置
    /// </summary>
    private TurnTableTaskBean turnTableTaskBean;

    /// <summary>
    /// 任务进度
    /// </summary>
    private int progress;

    /// <summary>
    /// 是否完成
    /// </summary>
    private bool _isCompleted;

    /// <summary>
    /// 是否已领取
    /// </summary>
    private bool _isReceived;

    /// <summary>
    /// 下一阶段任务
    /// </summary>
    private TurnTableTask nextTask;

    /// <summary>
    /// Null until set, because the class has no constructor that assigns it.
    /// </summary>
    public TurnTableTaskBean getTurnTableTaskBean()
    {
        return turnTableTaskBean;
    }

    public void setTurnTableTaskBean(TurnTableTaskBean turnTableTaskBean)
    {
        this.turnTableTaskBean = turnTableTaskBean;
    }

    public int getProgress()
    {
        return progress;
    }

    /// <summary>
    /// Progress is stored on its own; setting it does not update the completed flag.
    /// </summary>
    public void setProgress(int progress)
    {
        this.progress = progress;
    }

    public bool isCompleted()
    {
        return _isCompleted;
    }

    /// <summary>
    /// Completed and received are separate flags, and nothing here stops received from being set
    /// while completed is false.
    /// </summary>
    public void setCompleted(bool isCompleted)
    {
        _isCompleted = isCompleted;
    }

    public bool isReceived()
    {
        return _isReceived;
    }

    public void setReceived(bool isReceived)
    {
        _isReceived = isReceived;
    }

    public TurnTableTask getNextTask()
    {
        return nextTask;
    }

    /// <summary>
    /// Links stages into a chain. getNextTask returns null when no next stage was set, and no cycle
    /// check is made.
    /// </summary>
    public void setNextTask(TurnTableTask nextTask)
    {
        this.nextTask = nextTask;
    }
}
