/*
 * Sets up a GameController object that persists across scene loads and initializes crash reporting
 * when it wakes. The same file defines a simple gift-received popup and several log record
 * classes. These classes only hold fields for money, social, play, item, connection, user and
 * achievement events, and have no behavior of their own.
 */
using RENVIVIA;

public class GameController : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Each member has an explicit number, so stored or serialized numbers keep meaning the same
    /// server even if the members are reordered.
    /// </summary>
    public enum ServerType
    {
        Other = 0,
        Dev = 1,
        WaiWangDev = 2,
        ElleTia = 3,
        SeldaNex = 4,
        GalroBex = 5,
        CyviVia = 6,
        QA = 7,
    }

    /// <summary>
    /// Set in Awake; if more than one GameController wakes, the last one becomes the instance.
    /// </summary>
    public static GameController instance = null;

    public bool clearTutorial;
    [UnityEngine.SerializeField]
    private bool _UseUserName;
    public bool clearName;
    public bool openCartoon;
    public ServerType mServerType = ServerType.Dev;
    public string appVer;

    private const string BuglyAppID = "YOUR_BUGLY_APP_ID";

    /// <summary>
    /// Both values are fixed in Awake, with user name login off and third-party login on; inspector
    /// fields do not change them here.
    /// </summary>
    public bool mUseUserName { get; private set; }
    public bool mThirdLogin { get; private set; }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        instance = this;
        mUseUserName = false;
        mThirdLogin = true;
        // Records the start breakpoint with the platform SDK before crash reporting is configured.
        TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Start");
        BuglyAgent.ConfigDebugMode(false);
        // The platform channel ID is passed as the reporting channel, so crash reports can be
        // grouped by distribution channel.
        BuglyAgent.ConfigDefault(AbsPlatUtils.instance.GetChannelID(), null, null, 0);
        // Log entries at error severity are reported automatically; the reporter is set up in
        // debug mode off before InitWithAppId is called with the app id.
        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
        BuglyAgent.InitWithAppId(BuglyAppID);
    }

    void ClearTutorial()
    {
        TutorialManager.ClearAllInEditor();
    }

    void ClearName()
    {
        // Removes the stored player name so that the next read finds no saved name.
        if (UnityEngine.PlayerPrefs.HasKey("PlayerName"))
        {
            UnityEngine.PlayerPrefs.DeleteKey("PlayerName");
        }
    }
}

public class GotGiftPopup : LPCommonPopup
{
    public UILabel _message;
    public UnityEngine.GameObject _brown = null;
    System.Action _okay = null;

    public GotGiftPopup()
    {
    }

    public void InitPopup(string msg, System.Action next, bool bHideBrown = false)
    {
        // The popup activates itself and resets to the parent's origin each time it is
        // initialized, in case it was hidden or moved.
        base.gameObject.SetActive(true);
        base.gameObject.transform.localPosition = UnityEngine.Vector3.zero;

        // The brown element is shown by default and hidden only when bHideBrown is true.
        _brown.SetActive(!bHideBrown);

        SetDelegate(next, false);
        _message.text = msg;
    }

    public void OnOkay()
    {
        // Plays the shared close sound before running the common close path, the same as the other
        // popups here.
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_CLOSE);
        OnClosePopupButtonClicked();
    }
}

/// <summary>
/// The log records are plain field holders. The string fields carry the tag or reason codes listed
/// beside them, and the int and double fields carry counts, balances or durations.
/// </summary>
public class MoneyLog
{
    public string L_TAG;    //tag类型, 积分增加：MCNTADD, 积分减少：MCNTDEL
    public string L_ULV;    //使用者层级
    public string L_MRSN;   //改变动机，USE/GET
    public string L_MRSN_DTL;  //增加/消耗的详情， UNLOCKLEVEL/.... get支付的情况位充值id
    public string L_EVT;  //对局的ssid（每场活动的标识， fk）
    public int L_PMONEY_C; //本次增加或减少的金额
    public int L_PMONEY_A;   //该类型积分下最终的剩余数量
}
public class SocialLog
{
    public string L_ULV;     //使用者层级
    public string L_RSN;   //原因REMIND/ADDFRIEND/ACCEPTREQUEST/BEADD
    public string L_FRN_MID;   //对方的排行榜id
}
public class PlayLog
{

    public string L_TAG;   //tag类型, PLAYSTART 开始玩游戏, PLAYEND 结束玩游戏, 如果异常退出的话, 只有start没有end请注意
    public string L_ULV;   //开始对局时使用者所在的层级ID, fk
    public string L_ULV_S;  //结束对局时使用者所在的层级ID, fk
    public string L_GMOD;   //对局游戏gameid_Bet(例1gameid2_bet10, 例2为wz）
    public string L_STG;   //关卡层id_宝箱层id, （例1为1_1, 例2为2_1）
    public string L_PWIN;   //对局赢的类型FREE_GAME/NORMALWIN
    public string L_PWIN_DTL; //对局赢类型的详情，老虎机表示freespin/normalwin, 宝箱表示赢的宝箱数
    public int L_SCR;    //分数
    public double L_PTM;      //对局持续时间，只记录小于24小时的，秒为单位
    public string L_REP;   //是否重玩，1重复玩，0为第一次玩
    public string L_ITEM;  //掉落的道具， 现在格式为shield_3;nitro_2， 多种道具会分号隔开．

}
public class ItemLog
{
    public string L_TAG; //tag类型,GETSHIELD,USESHIELD,AddNitro,UsedNitro....
    public string L_ITEM;  //道具id（read表）
    public string L_ITEM_NM;   //道具名称
    public int L_ITEM_C;   //增加/消耗的道具数量
    public string L_RSN;   //改变动机，GET/USE
    public string L_RSN_DTL;  //GET:通过什么玩法方式获得 NITRO_LOTTERY;USE:NITRO_USE/SMASH_USE/RICH_USE/other game_USE\UNLOCKLEVEL/MAN_GIVE
    public string L_STR1;  //道具数量
}

public class ConnectLog
{
    public string L_TAG;   //tag类型, FB_CONNECT/MCNTADD/MCNTDEL
    public string L_ULV;    //使用者层级
    public int L_PCASH;   //cash余额
    public int L_FPNT;   //重点余额
    public int L_APNT;   //成就余额
}

public class UserInfoLog
{
    public string L_ULV;    //使用者层级
    public int L_PCASH;   //cash余额
    public int L_FPNT;   //重点余额
    public int L_APNT;   //成就余额
    public int L_FRN;   //好友链接数
    public string L_STR1;  //本次登入与上次登入相隔的秒数
}

public class AchievementLog
{
    public string L_TAG;   //tag类型, ACHIEVEMENTGET
    public string L_CAT;   //成就类型id
    public string L_ANM;   //成就名称
    public string L_ARLT;   //成就达成的层级
}
