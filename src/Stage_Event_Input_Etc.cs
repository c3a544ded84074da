
public partial class Stage
{
    /// <summary>
    /// Three interfaces of the same shape: one Process call taking the Stage.
    /// </summary>
    public interface IEvent
    {
        void Process(Stage s);
    }

    public interface IInput
    {
        void Process(Stage s);
    }

    public interface IPassive
    {
        void Process(Stage s);
    }
}
