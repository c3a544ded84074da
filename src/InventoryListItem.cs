/*
 * Shows one inventory cell. SetInfo hides the icon and count background when the item id is 0. A
 * click on such an empty cell hides the popup's tip; otherwise it shows the tip and plays a
 * one-second bubble animation.
 */
using UnityEngine;
using RENVIVIA;


public class InventoryListItem : LPUIListItem 
{
	[SerializeField]
	private UISprite _icon;

	[SerializeField]
	private UILabel _numLable;

	[SerializeField]
	private Transform _numbg;

	private Animator _anim;

	private ItemInventory item;
	private InventoryPopup popup;

    private void Awake()
    {
        // Expects a child at frame/UI_paopao with an Animator, which stays disabled until a click.
        _anim = transform.Find("frame/UI_paopao").GetComponent<Animator>();
        _anim.enabled = false;
    }

	void OnDestroy(){
		item = null;
	}
	
	public void SetInfo(ItemInventory data,InventoryPopup popup){
		item = data;
		this.popup = popup;
		if ((int)item.itemId == 0) {
			_numbg.gameObject.SetActive(false);
			_icon.gameObject.SetActive(false);
		} else {
			_numbg.gameObject.SetActive(true);
			_icon.gameObject.SetActive(true);
		}
		_numLable.text = item.itemNum.ToString();
		ItemUtils.SetRewardTypeSprite (item.itemId, _icon);
        Logger.Log(data.itemId);
	}

	public void OnItemClick(){
	    Logger.Log(item.itemId + "    " + item.itemNum);
        if ((int)item.itemId == 0) {
            popup.HideTipInfo();
            return;
        }
		popup.ShowTipInfo (item, transform);        
        _anim.enabled = true;
        // Invoke looks the method up by name, so renaming StopAnim leaves the animation running.
        Invoke("StopAnim", 1f);
    }

    void StopAnim()
    {
        _anim.enabled = false;
    }
}
