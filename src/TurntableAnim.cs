/*
 * Shows and spins a twelve-slot prize wheel. Awake collects the hidden award slots item1 to
 * item12, and SetAwardData fills each slot's label and icon from the server item list.
 * StartLottery rotates the move object with iTween to an angle for the won position. The tween
 * callbacks tell TurntableActivityPopup to show the award panel at the start and hide it at the
 * end, then replay the wheel animator and, after 0.8 seconds, open the lobby award display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RENVIVIA;
using XLua;

public class TurntableAnim : MonoBehaviour
{
    /// <summary>
    /// Slot count of the wheel; 12 slots of 30 degrees each make up one full turn.
    /// </summary>
    private const int MAXPOINT = 12;
    public Animator _turnAnim;
    public GameObject move;
    // 运动的圈数
	public int CircleCount = 5;
	/// <summary>
	/// With Unity's integer Random.Range the upper bound is excluded, so 6 and 7 give 6 extra full
	/// turns on every spin.
	/// </summary>
	public int _max = 7;
	public int _min = 6;
    // 旋转速度
	public float _speed = 205;
    // 动画时间
	public float _time = 3.6f;
	public iTween.EaseType AnimType = iTween.EaseType.easeInOutQuad;
    private List<Transform> points;
    private List<Transform> awardList = new List<Transform>();

    private void Awake()
    {
        AwakeItem();
    }

    public void StartLottery(RES_ExecuteTurnTable msg, int lastTime)
    {
        Rotate(msg, lastTime);
    }

    public void SetAwardData(List<RES_TurnTableItem> itemList)
    {
        if (awardList != null)
        {
            // Slot i is taken from itemList[i], so the list needs at least twelve entries in slot
            // order.
            for (int i = 0; i < MAXPOINT; i++)
            {
                UILabel label = awardList[i].Find("Label").GetComponent<UILabel>();
                int amount = itemList[i].turnTableItem.getRewardAmount();
                label.text = amount.ToString();
                SetImage(itemList[i], awardList[i]);
            }
        }
    }
    private void SetImage(RES_TurnTableItem itemData, Transform item)
    {
        Logger.Log("itemData getPosition  " + itemData.turnTableItem.getPosition() + "   getRewardType   " + itemData.turnTableItem.getRewardType() + "getType " + itemData.turnTableItem.getType());
        string str = "TurntableAwarde_21";
        str = "TurntableAwarde_" + itemData.turnTableItem.getRewardType();

        // Type 2 uses an atlas sprite chosen by reward type; any other type loads a downloaded
        // texture named after the reward type.
        if (itemData.turnTableItem.getType() == 2)//虚拟物品
        {
            item.Find("icon").GetComponent<UISprite>().spriteName = ItemUtils.GetSpriteNameByRewardType((CommonRewardType)itemData.turnTableItem.getRewardType());
            item.Find("icon").gameObject.SetActive(true);
            item.Find("physicalIcon").gameObject.SetActive(false);
        }
        else
        {
            str = "TurntableAwarde_" + itemData.turnTableItem.getRewardType();
            // The texture is cleared before loading, so a slot never keeps the previous prize's
            // image.
            item.Find("physicalIcon").GetComponent<UITexture>().mainTexture = null;
            Texture2D tex = LPDownload.instance.Load(LPDownload.eResourceType.ACTIVITY, str) as Texture2D;
            item.Find("physicalIcon").GetComponent<UITexture>().mainTexture = LPDownload.instance.Load(LPDownload.eResourceType.ACTIVITY, str) as Texture2D;
            item.Find("icon").gameObject.SetActive(false);
            item.Find("physicalIcon").gameObject.SetActive(true);
        }
        // An amount of 1 hides the number; the label text is still set below.
        if (itemData.turnTableItem.getRewardAmount() == 1)
        {
            item.Find("Label").gameObject.SetActive(false);
        }
        else
        {
            item.Find("Label").gameObject.SetActive(true);
        }
        UILabel label = item.Find("Label").GetComponent<UILabel>();
        int amount = itemData.turnTableItem.getRewardAmount();
        label.text = amount.ToString();
        // Slots start hidden from AwakeItem and become visible only once they hold data.
        item.gameObject.SetActive(true);
    }

    private void AwakeItem()
    {
        if (awardList == null)
        {
            awardList = new List<Transform>();
        }
        awardList.Clear();
        points = new List<Transform>();
        points.Clear();
        // Slots are named item1 to item12, so awardList index 0 is item1.
        for (int i = 1; i <= MAXPOINT; i++)
        {
            transform.Find("item" + i + "/award").gameObject.SetActive(false);
            awardList.Add(transform.Find("item" + i + "/award"));
        }
    }


    private void Move(RES_ExecuteTurnTable msg, int lastTime)
    {
        int endPoint = msg.position + CircleCount * MAXPOINT;
        Hashtable args = new Hashtable();
        args.Add("from", lastTime);
        args.Add("to", endPoint);
        args.Add("time", _time);
        args.Add("onupdate", "OnUpdateTween");
        args.Add("onupdatetarget", gameObject);
        args.Add("easeType", AnimType);
        args.Add("onstart", "AnimationStart");
        args.Add("onstartparams", msg);
        args.Add("onstarttarget", gameObject);
        args.Add("oncomplete", "AnimationEnd");
        args.Add("oncompleteparams", msg);
        args.Add("oncompletetarget", gameObject);
        iTween.ValueTo(move, args);
    }

    public void Rotate(RES_ExecuteTurnTable msg, int lastTime)
    {

        // The target z angle encodes the won position plus several full turns; the lastTime
        // argument is not used by this rotation.
        Vector3 v = new Vector3(0, 0, TargetV(msg.position));
		Hashtable args = new Hashtable();

        args.Add("time", 6f);
        args.Add("rotation", v);
		args.Add("x", 0f);
		args.Add("y", 0f);
		args.Add("z", v.z);
		args.Add("islocal", true);
		args.Add("speed", _speed);
		args.Add("onupdate", "OnUpdateTweenRotate");
		args.Add("onupdateparams", true);
		args.Add("onupdatetarget", gameObject);
		args.Add("easeType", AnimType);
		args.Add("onstart", "AnimationStart");
        args.Add("onstartparams", msg);
		args.Add("onstarttarget", gameObject);
		args.Add("oncomplete", "AnimationEnd");
        args.Add("oncompleteparams", msg);
		args.Add("oncompletetarget", gameObject);
		iTween.RotateTo(move, args); 
    }

    private float TargetV(int position)
    {
        // Position 1 is at 0 degrees and each step adds 30; for example position 3 gives 60
        // degrees, plus 6 turns makes 2220.
        return ExchangeAngel((position - 1) * 30f);
    }

    private float ExchangeAngel(float angle)
    {
        // The extra full turns do not change where the wheel stops, since 360 degrees return it to
        // the same angle.
        int circleCount = UnityEngine.Random.Range(_min, _max);
        return angle + circleCount * 360;
    }

    private void OnUpdateTween(int value)
    {
        int tweenvalue = value;
        if (value > MAXPOINT)
        {
            tweenvalue = value % MAXPOINT == 0 ? MAXPOINT : value % MAXPOINT;
        }
        DisableAllLight();
        (points[tweenvalue - 1]).gameObject.SetActive(true);
    }

    private void AnimationStart(RES_ExecuteTurnTable msg)
    {
        Logger.Log(" AnimationStart  " + msg.position);
        PopupManager.instance.GetPopup<TurntableActivityPopup>().IsShowAwardPanel(true);
    }

    private void AnimationEnd(RES_ExecuteTurnTable msg)
    {
        Logger.Log(" AnimationEnd  " + msg.position);
        // Toggling the animator's object off and on restarts it, so zhuanpan plays from the start
        // on each spin.
        _turnAnim.gameObject.SetActive(false);
        _turnAnim.gameObject.SetActive(true);
        _turnAnim.Play("zhuanpan");
        PopupManager.instance.GetPopup<TurntableActivityPopup>().IsShowAwardPanel(false);
        // The award display opens only after the coroutine's 0.8 second delay.
        StartCoroutine(ShowItem(msg));
        LPCommon.instance.RequestAssetSync();
    }

    private IEnumerator ShowItem(RES_ExecuteTurnTable msg)
    {
        yield return new WaitForSeconds(0.8f);
        LobbyUIControl._instance.ShowTurnTableAwardControl(msg);
    }

    public void DisableAllLight()
    {
        // Turns off every light in points before a new one can be lit.
        for (int i = 0; i < points.Count; i++)
        {
            (points[i]).gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        move = null;
        if (points != null)
        {
            points.Clear();
            points = null;
        }
        // CircleCount returns to its default of 5 turns.
        CircleCount = 5;
        if (awardList != null)
        {
            awardList.Clear();
            awardList = null;
        }
    }

    public void OnClickRotate()
    {
        RES_ExecuteTurnTable msg = new RES_ExecuteTurnTable();
        msg.position = 3;
    }
}
