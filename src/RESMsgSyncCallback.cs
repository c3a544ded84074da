/*
 * Holds one message and, when executed, hides the loading indicator and passes the message to the
 * lobby relay.
 */
using RENVIVIA;

public class RESMsgSyncCallback : IMessageSyncCallback
{
    IMessage _msg;

    public RESMsgSyncCallback(IMessage msg)
    {
        this.msg = msg;
    }

    #region property methods
    public IMessage msg
    {
        get
        {
            return _msg;
        }
        private set
        {
            _msg = value;
        }
    }
    #endregion
    #region methods
    public void Exec()
    {
        LPLoading.HideLoading();
        // Passes the stored message as a one-element array.
        NetworkController.instance.OnRelayLobby(new IMessage[] { msg });
    }
    #endregion

}
