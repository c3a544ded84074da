/*
 * Names the DataValue slots for a stage record: key is the level, _val1 the medal and _val2 the
 * score.
 */
using RENVIVIA.Translator;

public class UserStage : DataValue
{
    public UserStage()
    {
    }

    public int level
    {
        get { return key; }
        set { key = value; }
    }

    public int medal
    {
        get { return _val1; }
        set { _val1 = value; }
    }

    public int score
    {
        get { return _val2; }
        set { _val2 = value; }
    }
}
