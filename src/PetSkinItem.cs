/*
 * Draws one entry in a pet-skin list and sends a selection request when it is picked. SetInfo
 * stores a copy of the skin bean along with ownership, the selected skin id and the pet id, then
 * calls InitUI. InitUI picks one of three looks: a limited-time skin with its days remaining, a
 * wished-for placeholder when skin_status is 1, or a normal skin that is either owned or locked
 * behind open_level. AddPetModel places the skin's model under the background sprite. Switching
 * the toggle on sends a select request unless the skin is already selected or has status 1.
 */
using System;
using UnityEngine;

public class PetSkinItem : LPUIListItem
{
    [SerializeField]
    private UILabel _titleLable;
    [SerializeField]
    private UILabel _needLevelLable;
    [SerializeField]
    private UIToggle _toggle;
    [SerializeField]
    private UISprite _bg;
    [SerializeField]
    private UISprite _wishIcon;
    [SerializeField]
    private UISprite _maskIcon;
    [SerializeField]
    private UISprite _shadowIcon;

    /// <summary>
    /// InitUI may force this to true when open_level is 0 or less.
    /// </summary>
    private bool _isHave;
    private short _selectid;
    private short _petid;
    private string _curSkinPrefabName;
    private GameObject _curSkinGameObject;

    /// <summary>
    /// Holds the id passed to SetInfo.
    /// </summary>
    public int _data;

    private PetSkinBean _petSkinData;

    public PetSkinItem()
    {
    }

    private void OnDestory()
    {
        _titleLable = null;
        _needLevelLable = null;
        _toggle = null;
        _bg = null;
        _wishIcon = null;
        _maskIcon = null;
        _shadowIcon = null;
    }

    public void SetInfo(int id, PetSkinBean data, bool isHave, short selectId, short petId)
    {
        _data = id;
        // The bean is copied field by field, so fields not copied here keep their defaults on
        // the copy.
        _petSkinData = new PetSkinBean();
        _petSkinData.skin_id = data.skin_id;
        _petSkinData.skin_name = data.skin_name;
        _petSkinData.skin_prefab = data.skin_prefab;
        _petSkinData.skin_status = data.skin_status;
        _petSkinData.sort_index = data.sort_index;
        _petSkinData.open_level = data.open_level;
        _petSkinData.is_skin_limit = data.is_skin_limit;
        _petSkinData.last_time = data.last_time;

        _isHave = isHave;
        _selectid = selectId;
        _petid = petId;
        InitUI();
    }

    public void AddPetModel(string name, bool isHave)
    {
        // A repeated prefab name skips everything, so a change of ownership for the same prefab
        // keeps the earlier animation, scale and position.
        if (_curSkinPrefabName != name)
        {
            _curSkinPrefabName = name;
            if (_curSkinGameObject != null)
            {
                // Passing true allows Unity to destroy even an asset, not only a scene instance.
                UnityEngine.Object.DestroyImmediate(_curSkinGameObject, true);
            }
            GameObject prefab = LPCommon.GetPetModel(name);
            // The name is already recorded at this point, so a later call with the same name also
            // leaves the entry without a model.
            if (prefab == null)
            {
                return;
            }
            _curSkinGameObject = NGUITools.AddChild(_bg.gameObject, prefab);
            // The Animator is expected on the model's first child.
            Animator animator = _curSkinGameObject.transform.GetChild(0).GetComponent<Animator>();
            // An owned skin plays "stand" at scale 0.25. An unowned skin plays "die" at scale 0.2,
            // placed higher.
            if (isHave)
            {
                animator.Play("stand");
                _curSkinGameObject.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
                _curSkinGameObject.transform.localPosition = new Vector3(-3, -51, 0);
            }
            else
            {
                animator.Play("die");
                _curSkinGameObject.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
                _curSkinGameObject.transform.localPosition = new Vector3(-3, -34, 0);
            }
            PetMainActor.SetObjDepth(_curSkinGameObject, 30, isHave);
        }
    }

    private string FormatSecondToDay(int sec)
    {
        int day = 0;
        int d = 86400; //  60s  * 60(min) * 24(h)
        // Rounds up to whole days with a minimum of 1: 86400 seconds or fewer, including 0 or
        // negative values, gives 1; 86401 gives 2; 172800 gives 2.
        if (sec <= d)
        {
            day = 1;
        }
        else
        {
            day = Convert.ToInt32(Mathf.Ceil(sec * 1.0f / d));
        }
        return day.ToString();
    }

    public void InitUI()
    {
        // A limited skin always shows as owned with its remaining days and a hidden title, and
        // returns early without touching the toggle.
        if (_petSkinData.is_skin_limit)
        {
            AddPetModel(_petSkinData.skin_prefab, true);
            _shadowIcon.gameObject.SetActive(true);
            _maskIcon.gameObject.SetActive(false);
            _needLevelLable.gameObject.SetActive(true);
            _needLevelLable.color = new Color(96.0f / 255, 60.0f / 255, 49.0f / 255);
            var date = FormatSecondToDay(_petSkinData.last_time);
            _needLevelLable.text = string.Format(Localization.Get("lb_msg_date_d"), date);
            _bg.spriteName = "pet_skin_item_bg";
            _titleLable.gameObject.SetActive(false);
            return;
        }
        // A wished-for skin shows a black wish icon, a "????" title and a mask, with its toggle
        // turned off and disabled.
        if (_petSkinData.skin_status == 1)
        {
            _shadowIcon.gameObject.SetActive(false);
            _bg.spriteName = "pet_skin_item_bg_d";
            _wishIcon.gameObject.SetActive(true);
            _wishIcon.color = new Color(0, 0, 0, 1);
            _toggle.value = false;
            _toggle.enabled = false;
            _needLevelLable.text = Localization.Get("lb_pet_wish");
            _titleLable.text = "????";
            _needLevelLable.color = new Color(96.0f / 255, 60.0f / 255, 49.0f / 255);
            _titleLable.color = new Color(96.0f / 255, 60.0f / 255, 49.0f / 255);
            _maskIcon.gameObject.SetActive(true);
        }
        else
        {
            _wishIcon.gameObject.SetActive(false);
            _toggle.enabled = true;
            _titleLable.text = _petSkinData.skin_name;
            // The toggle is only set true here; an unselected but owned skin keeps whatever toggle
            // value it had before.
            if (_selectid == _petSkinData.skin_id)
            {
                _toggle.value = true;
            }
            // An open_level of 0 or less counts as owned, whatever isHave was passed.
            if (_petSkinData.open_level <= 0)
            {
                _isHave = true;
            }
            AddPetModel(_petSkinData.skin_prefab, _isHave);
            if (_isHave)
            {
                _shadowIcon.gameObject.SetActive(true);
                _maskIcon.gameObject.SetActive(false);
                _needLevelLable.gameObject.SetActive(false);
                _bg.spriteName = "pet_skin_item_bg";
                _titleLable.color = new Color(149.0f / 255, 64.0f / 255, 0);
            }
            else
            {
                _shadowIcon.gameObject.SetActive(false);
                _maskIcon.gameObject.SetActive(true);
                _toggle.value = false;
                _toggle.enabled = false;
                _bg.spriteName = "pet_skin_item_bg_d";
                _needLevelLable.text = string.Format(Localization.Get("lb_pet_skin_needLv"), _petSkinData.open_level);
                _needLevelLable.color = new Color(96.0f / 255, 60.0f / 255, 49.0f / 255);
                _titleLable.color = new Color(96.0f / 255, 60.0f / 255, 49.0f / 255);
                _needLevelLable.gameObject.SetActive(true);
            }
        }
    }

    public void OnToggleValueChange()
    {
        // Only the switch to on sends a request; switching off does nothing.
        if (UIToggle.current.value)
        {
            REQPetSelect();
        }
    }

    public void REQPetSelect()
    {
        // Skips the request for the already selected skin and for wished-for placeholders.
        if (_petSkinData.skin_id == _selectid || _petSkinData.skin_status == 1)
        {
            return;
        }
        // Disables the toggle that fired. Within this class, only a later InitUI for a skin that
        // is neither limited nor status 1 enables it again.
        UIToggle.current.enabled = false;
        var reqMsg = new REQ_SelectPetSkin();
        reqMsg.nUserNo = LPCommon.instance.user._number;
        reqMsg.pet_id = _petid;
        reqMsg.pet_skin_id = _petSkinData.skin_id;
        NetworkController.instance.HttpAsyncCall(reqMsg);
    }

}
