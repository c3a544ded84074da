/*
 * Shows a level ranking with two tabs: a friend list cut to its first five entries and a
 * server-wide list, drawn in a horizontally scrolling list. SetPanelData stores both lists and
 * then calls OnToggle, and the tab buttons call OnToggle again. OnToggle switches the tab objects
 * and sets the message text. It then rebuilds the scroll view from the chosen list and springs the
 * view to the local user's row through GoToPosition. NetworkReachView runs before each rebuild so
 * the offline view takes priority.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelRankingPanel : MonoBehaviour
{
    public GameObject serverSelectObj;
    public GameObject serverUnselectObj;
    public GameObject friendSelectObj;
    public GameObject friendUnselectObj;
    public UIGrid _grid;
    public GameObject emptyObj;
    public GameObject networkObj;
    public GameObject scrollViewObj;
    public GameObject itemPrefab;
    public UILabel _message;
    public GameObject _addContainer;

    public UIPanel _panel { get; set; }

    /// <summary>
    /// Set to zero in Awake; OnToggle puts the scroll view back at this position, and GoToPosition
    /// subtracts its x from the target.
    /// </summary>
    private Vector3 _dragPanelPos;
    private UIDraggablePanel2 scrollView;
    private List<FRIEND_LEVEL_SCORE_RANKINGINFO> friendLst;
    private List<FRIEND_LEVEL_SCORE_RANKINGINFO> serverLst;

    /// <summary>
    /// Width of one list cell in local units; GoToPosition multiplies it by the row index to get
    /// the x offset.
    /// </summary>
    private float _cellWidth = 80;


    /// <summary>
    /// Caches the scroll view component that OnToggle, Clear and GoToPosition use, so those must
    /// not run before Awake.
    /// </summary>
    void Awake()
    {
        _message.text = Localization.Get("lb_wurenchuangguan");
        scrollView = scrollViewObj.GetComponent<UIDraggablePanel2>();
        _dragPanelPos = Vector3.zero;
    }

    /// <summary>
    /// When online it leaves emptyObj alone, because OnToggle decides on it afterwards from the
    /// list count.
    /// </summary>
    void NetworkReachView()
    {
        if (!NetworkProxy.isNetWorkReachable())
        {
            scrollViewObj.SetActive(false);
            emptyObj.SetActive(false);
            networkObj.SetActive(true);
            _addContainer.SetActive(false);
        }
        else
        {
            scrollViewObj.SetActive(true);
            networkObj.SetActive(false);
            _addContainer.SetActive(true);
        }
    }

    void OnEnable()
    {
    }

    public void OnRecoBtnClick()
    {
        // The tap is recorded before the offline check, so it is recorded even when no popup
        // opens.
        NewbieDotController.Send("popup", "touch", "levelranking", "recommand");
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) return;
        if (LobbyUIControl.instance)
        {
            PopupManager.instance.ShowPopup<PartnerRecoPopup>();
        }
    }

    public void OnServerBtnClick()
    {
        NewbieDotController.Send("popup", "touch", "levelranking", "server");
        NetworkReachView();
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        OnToggle(true);
    }

    public void OnPartnerBtnClick()
    {
        NewbieDotController.Send("popup", "touch", "levelranking", "friend");
        NetworkReachView();
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);
        OnToggle(false);
    }

    /// <summary>
    /// Copies at most the first five friends (8 entries give 5, 3 give 3) and keeps the server list
    /// by reference. isResult picks the friend tab, otherwise the server tab opens.
    /// </summary>
    public void SetPanelData(List<FRIEND_LEVEL_SCORE_RANKINGINFO> friendLst_, List<FRIEND_LEVEL_SCORE_RANKINGINFO> serverLst_, bool isResult = false)
    {
        friendLst = new List<FRIEND_LEVEL_SCORE_RANKINGINFO>();
        int count = 5;
        if (friendLst_.Count < count) count = friendLst_.Count;
        for (int i = 0; i < count; i++)
        {
            FRIEND_LEVEL_SCORE_RANKINGINFO item = friendLst_[i];
            friendLst.Add(item);
        }

        serverLst = serverLst_;

        NetworkReachView();

        if (isResult)
        {
            OnToggle(false);
        }
        else
        {
            OnToggle(true);
        }
    }

    // value: false - 好友关卡排行榜
    //        true - 全服关卡排行榜
    public void OnToggle(bool isServer)
    {
        List<FRIEND_LEVEL_SCORE_RANKINGINFO> currLst = null;

        if (isServer)
        {
            serverSelectObj.SetActive(false);
            serverUnselectObj.SetActive(true);
            friendSelectObj.SetActive(true);
            friendUnselectObj.SetActive(false);
            currLst = serverLst;
            _message.text = Localization.Get("lb_wurenchuangguan");
        }
        else
        {
            serverSelectObj.SetActive(true);
            serverUnselectObj.SetActive(false);
            friendSelectObj.SetActive(false);
            friendUnselectObj.SetActive(true);
            currLst = friendLst;
            _message.text = Localization.Get("lb_nofriendpass");
        }

        NetworkReachView();

        // A null list, for example before SetPanelData, counts as empty.
        int dataCnt = currLst == null ? 0 : currLst.Count;

        if (dataCnt > 0)
        {
            scrollViewObj.SetActive(true);
            emptyObj.SetActive(false);
            // Resets the scroll view before Init: clears items and clip offset, restores the start
            // position and draws one depth above _panel. _panel must be assigned before this runs.
            scrollView.RemoveAll();
            scrollView.panel.clipOffset = new Vector2(0, 0);
            scrollView.transform.localPosition = _dragPanelPos;
            scrollView.panel.depth = _panel.depth + 1;
            // The callback binds each recycled item to the row at its index in the list chosen
            // above.
            scrollView.Init(dataCnt, (item, index) =>
            {
                LevelRankingListItem curItem = (LevelRankingListItem)item;
                curItem.SetInfo(currLst[index]);
            });
            scrollView.ResetPosition();
            if (!scrollView.enabled)
            {
                scrollView.DisableSpring();
            }

            // Springs to the first row whose userNo matches the local user's number.
            for (int i = 0; i < dataCnt; i++)
            {
                if (LPCommon.instance.user._number == currLst[i].userNo)
                {
                    GoToPosition(i, dataCnt, 20);
                    break;
                }
            }
        }
        else
        {
            scrollViewObj.SetActive(false);
            // The empty marker appears only when online, so offline the network view stays alone.
            if (NetworkProxy.isNetWorkReachable())
            {
                emptyObj.SetActive(true);
            }
        }
    }

    public void Clear()
    {
        scrollView.RemoveAll();
    }

    /// <summary>
    /// Rows below index 5 leave the list where it is. Otherwise row index+1 is centred: with width
    /// 400, index 10 and Count 20, x = -(80*11) + 200 = -680. Within the last three rows the list
    /// end aligns right instead: index 18, Count 20 gives -1600 + 400 = -1200.
    /// </summary>
    void GoToPosition(float index, int Count, float strength, System.Action next = null)
    {
        if (index < 5) return;

        scrollView.DisableSpring();
        Vector3 pos = scrollView.transform.localPosition;
        pos.x = -(_cellWidth * (index + 1) + _dragPanelPos.x) + scrollView.panel.width / 2;
        if (index >= Count - 3)
        {
            pos.x = -(_cellWidth * Count + _dragPanelPos.x) + scrollView.panel.width;
        }
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        SpringPanel.Begin(
    scrollView.gameObject,
    pos,
    strength,
    delegate
    {
        // When the spring ends it syncs the scroll view's position and calls next at most once.
        scrollView.UpdateCurrentPosition();
        if (next != null) next();
        next = null;
    },
    null);
    }
}
