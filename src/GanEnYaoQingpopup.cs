/*
 * Popup for thanking the friend who invited this user. The user types a number, and onSend parses
 * it, passes it through Tools.XorUserNoToLong and sends it as a REQ_ThankFriendInvitation. setInfo
 * runs once per popup, guarded by isInit. It picks the reward entry whose inviteValue is -1 and
 * clones the item template once per reward, up to six, into two rows. The input handlers show the
 * placeholder label only while the field is empty and strip newlines from the typed value.
 */
using System.Collections.Generic;
using UnityEngine;

public class GanEnYaoQingpopup : LPCommonPopup {
	public UIInput nameInput;
    public UILabel nameBG;
    public GameObject itemBG_1;
    public GameObject itemBG_2;
    public GanEnItem item;
    private FriendInviteRewardBean _data;
    /// <summary>
    /// Set after the first successful setInfo, so later calls return early instead of adding
    /// duplicate reward items.
    /// </summary>
    private bool isInit = false;
    // Use this for initialization
    void Start () {
        
    }
    public void setInfo(List<FriendInviteRewardBean> data){
        if(isInit == true) return;
        nameBG.gameObject.SetActive(nameInput.value == string.Empty);
        // If several entries have inviteValue -1, the last one wins. The count below needs at
        // least one match.
        foreach(var a in data){
            if(a.inviteValue == -1){
                _data = a;
            }
        }
        int num = _data.rewardList.Count;
        // Slots are 76 units apart and centred on the row. For n slots, x is -38×(n-1) + i×76, so
        // 2 slots sit at ±38, 3 at -76/0/76 and 4 at -114…114. itemBG_1 holds up to four. With
        // five rewards, reward 4 is centred alone in itemBG_2. With six, rewards 4 and 5 sit at
        // ±38 there. Above six, only the first six are shown. Zero rewards create nothing.
        switch(num)
        {
            case 1:
                GameObject temp = NGUITools.AddChild(itemBG_1, item.gameObject);
                temp.transform.localPosition = Vector3.zero;
                GanEnItem a = temp.GetComponent<GanEnItem>();
                a.setInfo(_data.rewardList[0].rewardType,_data.rewardList[0].rewardAmount);
                break;
            case 2:
                for (int i = 0; i < 2; i++)
                {
                    GameObject temp2 = NGUITools.AddChild(itemBG_1, item.gameObject);
                    temp2.transform.localPosition = new Vector3(-38 + i * 76, 0, 0);
                    GanEnItem b = temp2.GetComponent<GanEnItem>();
                    b.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                }
                break;
            case 3:
                for (int i = 0; i < 3; i++)
                {
                    GameObject temp2 = NGUITools.AddChild(itemBG_1, item.gameObject);
                    temp2.transform.localPosition = new Vector3(-76 + i * 76, 0, 0);
                    GanEnItem c = temp2.GetComponent<GanEnItem>();
                    c.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                }
                break;
            case 4:
                for (int i = 0; i < 4; i++)
                {
                    GameObject temp2 = NGUITools.AddChild(itemBG_1, item.gameObject);
                    temp2.transform.localPosition = new Vector3(-114 + i * 76, 0, 0);
                    GanEnItem d = temp2.GetComponent<GanEnItem>();
                    d.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                }

                break;
            case 5:
                GameObject temp4 = NGUITools.AddChild(itemBG_2, item.gameObject);
                temp4.transform.localPosition = Vector3.zero;
                GanEnItem e1 = temp4.GetComponent<GanEnItem>();
                e1.setInfo(_data.rewardList[4].rewardType, _data.rewardList[4].rewardAmount);
                for (int i = 0; i < 4; i++)
                {
                    GameObject temp2 = NGUITools.AddChild(itemBG_1, item.gameObject);
                    temp2.transform.localPosition = new Vector3(-114 + i * 76, 0, 0);
                    GanEnItem d = temp2.GetComponent<GanEnItem>();
                    d.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                }
                break;
            case 6:
                for (int i = 0; i < 4; i++)
                {
                    GameObject temp2 = NGUITools.AddChild(itemBG_1, item.gameObject);
                    temp2.transform.localPosition = new Vector3(-114 + i * 76, 0, 0);
                    GanEnItem d = temp2.GetComponent<GanEnItem>();
                    d.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                }
                for (int i = 4; i < 6; i++)
                {
                    GameObject temp2 = NGUITools.AddChild(itemBG_2, item.gameObject);
                    temp2.transform.localPosition = new Vector3(-38 + (i-4) * 76, 0, 0);
                    GanEnItem d = temp2.GetComponent<GanEnItem>();
                    d.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                }
                break;
            default:
                if(num > 6){
                    for(int i = 0; i < 4; i++)
                    {
                        GameObject temp2 = NGUITools.AddChild(itemBG_1, item.gameObject);
                        temp2.transform.localPosition = new Vector3(-114 + i * 76, 0, 0);
                        GanEnItem d = temp2.GetComponent<GanEnItem>();
                        d.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                    }
                    for (int i = 4; i < 6; i++)
                    {
                        GameObject temp2 = NGUITools.AddChild(itemBG_2, item.gameObject);
                        temp2.transform.localPosition = new Vector3(-38 + (i-4) * 76, 0, 0);
                        GanEnItem d = temp2.GetComponent<GanEnItem>();
                        d.setInfo(_data.rewardList[i].rewardType, _data.rewardList[i].rewardAmount);
                    }
                }
                break;
        }
        // The template is hidden after cloning so that it does not show next to its copies.
        item.gameObject.SetActive(false);
        isInit = true;
    }
    /// <summary>
    /// 发送影响
    /// </summary>
    public void onSend(){
        // long.Parse throws on empty, non-numeric or out-of-range input, so nothing is sent in
        // those cases.
        long num = long.Parse(nameInput.value);
        REQ_ThankFriendInvitation req = new REQ_ThankFriendInvitation();
        req.id = Tools.XorUserNoToLong(num);
        NetworkController.instance.HttpAsyncCall(req, true, false, -1, "rest/");
	}
    /// <summary>
    /// 重新输入
    /// </summary>
    public void onReTry(){
        // Clears the field and brings back the placeholder label for a fresh entry.
        nameBG.gameObject.SetActive(true);
        nameInput.value = string.Empty;
    }
    /// <summary>
    /// 输入变化
    /// </summary>
    public void onInputChange(){
        // The placeholder shows only while the field is empty, and the value is then cleaned by
        // CheckInputLen.
        nameBG.gameObject.SetActive(nameInput.value == string.Empty);
        CheckInputLen();
    }
    /// <summary>
    /// 输入提交监听
    /// </summary>
    public void onInputSubmit(){
        
    }
    /// <summary>
    /// 检查输入的长度
    /// </summary>
    private void CheckInputLen(){
        // Newlines are removed before the length is checked, and the cleaned text is written back
        // to the field.
        nameInput.value = nameInput.value.Replace("\n", string.Empty);
		var value = nameInput.value;
		if(value.Length > 10)
		{
			var array = value.ToCharArray();
			var count = 0;
			for(var i=0;i<array.Length;i++)
			{
				if (count > 16)
				{
					nameInput.value = value.Substring(0,i);
					break;
				}
			}
		}
    }
}
