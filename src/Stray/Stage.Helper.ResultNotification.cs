// Stray: an empty repeat of Stage.ResultNotification.Process (Stage.Helper.cs); the one the program
// runs is in Stage.10.cs.
public partial class Stage
{
    public partial class ResultNotification : IEvent
    {
        public void Process(Stage s)
        {

        }
    }
}
