  /*
   * A persistent singleton that listens for lobby relay messages from NetworkController and
   * bridges to an Android Java notification plugin. Awake publishes the instance and keeps it
   * across scene loads. Start subscribes OnLobbyRelay, calls the plugin's XGInit, requests user
   * verification and clears pending local notifications. OnDestroy unsubscribes the same handler.
   * Each static helper fetches the current Unity activity and passes it to a named method on one
   * lazily created plugin object.
   */
  using LitJson;
  using Newtonsoft.Json;
  using System;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Threading;
  using UnityEngine;

  [RequireComponent(typeof(NetworkController))]
  public partial class LPPopupController : MonoBehaviour
  {
    private RES_NoviceRewardInfo noviceVaule = new RES_NoviceRewardInfo();
    public static bool SignShow;
    public LobbyUIControl _lobbyUIControl;
    private string iosNotificationiKey = "iOSNoKey";
    private Action _action;
    private string _level = "0";
    private static AndroidJavaObject _notificationInstance = null;
    private DateTime _pausedTime = DateTime.MaxValue;
    public DateTime _stopTime;
    public static bool isStartUpdateElapsed;
    private static Thread _curThread;   // the current pause's timer, as process-wide as the flag it reads
    public string reqStrAppid = string.Empty;
    public string reqStrMid = string.Empty;
    private string _reserveProductID = string.Empty;

    public LPPopupController()
    {
    }

    public static LPPopupController instance
    {
        get
        {
            // Backing field is assigned in Awake, so this reflects the most recently awakened
            // controller.
            return _instance;
        }
    }

    public void SetDelegate(Action action)
    {
        // Replaces any earlier action rather than adding to it.
        this._action = action;
    }

    public void DoDelegate()
    {
        // Calling DoDelegate before SetDelegate does nothing.
        if (this._action != null)
        {
            this._action();
        }
    }

    private void Awake()
    {
        // A second controller's Awake would overwrite this reference.
        _instance = this;
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
    }

    private void Start()
    {
        // The handler field is passed by ref so the subscription is stored on
        // NetworkController.instance itself.
        NetworkController.AddHandler<RENVIVIA.IMessage[]>(ref NetworkController.instance.OnRelayLobby, new NetworkController.Handler<RENVIVIA.IMessage[]>(this.OnLobbyRelay));
        this.AndroidXGInit();
        TelbeRoSDKUtil.SDKRequestUserVerify();
        // Clears local notifications left over from an earlier session at startup.
        CancelAllNotification();
    }

    private void OnDestroy()
    {
        // Builds a delegate from the same method and target used in Start, so it refers to that
        // subscription.
        NetworkController.RemoveHandler<RENVIVIA.IMessage[]>(ref NetworkController.instance.OnRelayLobby, new NetworkController.Handler<RENVIVIA.IMessage[]>(this.OnLobbyRelay));
    }

    private static AndroidJavaObject NotificationInstance
    {
        get
        {
            // The Java object is created on first access and then cached in a static, so every
            // controller shares it.
            if (_notificationInstance == null)
            {
                AndroidJavaClass @class = new AndroidJavaClass("com.example.linepopaosnotification.LPAOSNotifcation");
                _notificationInstance = @class.CallStatic<AndroidJavaObject>("instance", new object[0]);
            }
            return _notificationInstance;
        }
    }

    public static void ReserveNotification(int notificationId, int time, string title, string message)
    {
        Logger.Log("Android ReserveNotification");
        // The activity is looked up again on each call rather than cached.
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        // Arguments go in the order the Java method expects: activity, id, title, message, then
        // the time, even though time comes second in this method's own parameters.
        NotificationInstance.Call("sendLocalNotification", new object[] { activity, notificationId, title, message, time });
    }

    public static string GetMacAddress()
    {
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        // The plugin returns the value as a string.
        return NotificationInstance.Call<string>("getMacAddress", new object[] { activity });
    }

    public static void CancelNotification(int notificationId)
    {
        Logger.Log("Android CancelNotification");
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        NotificationInstance.Call("cancelLocalNotification", new object[] { activity, notificationId });
    }

    public static void CancelAllNotification()
    {
        Logger.Log("Android cancelAllNotification");
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        // Unlike CancelNotification, this needs no id and passes only the activity.
        NotificationInstance.Call("cancelAllNotification", new object[] { activity });
    }

    public void AndroidXGInit()
    {
        Logger.Log("Android AndroidXGInit");
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        NotificationInstance.Call("XGInit", new object[] { activity });
    }

    public static void AndroidSetXGTag(string tag)
    {
        Logger.Log("Android AndroidSetXGTag");
        UnityEngine.Debug.Log("AndroidSetXGTag = " + tag);
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        // The tag is passed unchanged after the activity.
        NotificationInstance.Call("SetXGTag", new object[] { activity, tag });
    }
  }
