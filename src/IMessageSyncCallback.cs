/// <summary>
/// Work held back until the offline data is synchronized with the server; Exec runs it.
/// </summary>
public interface IMessageSyncCallback
{
    void Exec();
}
