using RENVIVIA;

/// <summary>
/// A request held back until the offline data is synchronized; Exec sends it to the server.
/// </summary>
public class REQMsgSyncCallback : IMessageSyncCallback
{
    IMessage _msg;
    bool _ignoreFailure;
    bool _forcedRequest;
    bool _gotoLogin;
    string _type;
    bool _hideLoading;
    long _txid;
    bool _blockInput;

    public REQMsgSyncCallback(IMessage msg, bool ignoreFailure, bool forcedRequest, bool gotoLogin, string type, bool hideLoading, long txid, bool blockInput)
    {
        _msg = msg;
        _ignoreFailure = ignoreFailure;
        _forcedRequest = forcedRequest;
        _gotoLogin = gotoLogin;
        _type = type;
        _hideLoading = hideLoading;
        _txid = txid;
        _blockInput = blockInput;
    }

    public void Exec()
    {
        NetworkController.instance.SendRequest(_msg, _ignoreFailure, _forcedRequest, _gotoLogin, _hideLoading, _txid, _blockInput, _type);
    }
}
