/*
 * A level-number button. Setting index asks LPCommon for the level's game mode and writes the
 * number label. Init reads the level from LevelNumData and GetData writes it back, so the data
 * round-trips. UpdateSpriteTexture shows the medal sprite only while the button is disabled or
 * NewStageLevelTool exists. The depth setter keeps the label over the sprite.
 */
using UnityEngine;
using DG.Tweening;

public class HorizontalLevelNum : HorizontalButton
{
    [SerializeField]
    private UILabel _whiteLabel;

    bool isDefault = false;

    protected GameMode _mode = GameMode.Normal;
    protected int _index = 0;

    public HorizontalLevelNum()
        : base()
    {
    }

    virtual protected void setLabelText(UILabel lb,string str)
    {
        lb.text = str;
    }

    virtual public int index
    { get { return _index; } set { _index = value; 
        // Every index set recomputes the mode and the label. For Event levels the label is index
        // minus 20022, so 20023 shows "1" and 20024 shows "2". For Normal levels the label is the
        // index itself. In any other mode the label keeps its old text.
        _mode = LPCommon.instance.GetGameModeByLevel(_index);
        string strLabel = string.Empty;
        if (_mode == GameMode.Event)
        {
            int text = (_index - 20023 + 1);
            strLabel = text.ToString();
            _whiteLabel.text = strLabel;
        }
        else if (_mode == GameMode.Normal)
        {
            strLabel = _index.ToString();
            _whiteLabel.text = strLabel;
        }
    } }

    override public void UpdateSpriteTexture()
    {
        // A disabled button, or a live NewStageLevelTool, shows the sprite named by getMedalGold.
        // An enabled button outside the tool hides both the sprite and the number label.
        if (!btn.isEnabled || NewStageLevelTool.instance != null)
        {
            SetSpriteTexture(getMedalGold());
            return;
        }
        sprite.enabled = false;
        _whiteLabel.gameObject.SetActive(false);
    }

    virtual public string getMedalGold()
    {
        return spriteName;
    }

    override public void OnButtonDelete()
    {

    }

    override public void OnMouseMove()
    {
        base.OnMouseMove();
    }

    override public void Init(LobbyData data, Transform anchor, HorizontalStage stage = null)
    {
        base.Init(data, anchor, stage);

        if (data != null)
        {
            LevelNumData d = (LevelNumData)data;
            // The cast expects LevelNumData. Its spriteName is overwritten with this button's
            // sprite before index is set, and setting index also updates the label.
            d.spriteName = spriteName;
            index = d.level;
        }
    }

    public void SetPostion(LobbyData data)
    {
        transform.localPosition = data.pos;
        SetEnable(true);
    }

    override public int depth
    {
        get
        {
            return base.depth;
        }
        set
        {
            base.depth = value;
            // The label takes the button depth and the sprite one less, so depth 10 puts the
            // sprite at 9, under the number.
            _whiteLabel.depth = value;
            sprite.depth = value-1;
        }
    }

    public void OnBtnClickSwitchNameBg()
    {
        // Each call flips between the two medal sprites. The first call, with isDefault false,
        // picks medal_silver.
        if (isDefault)
        {
            isDefault = false;
            spriteName = "medal_gold";
            sprite.spriteName = spriteName;
        }
        else
        {
            spriteName = "medal_silver";
            sprite.spriteName = spriteName;
            isDefault = true;
        }
        Debug.Log(" OnBtnClickSwitchNameBg nameBg " + spriteName);
    }

    override public LobbyData GetData()
    {
        LevelNumData d = (LevelNumData)base.GetData();
        // Writing index back makes the saved level match the value Init read.
        d.level = index;
        return d;
    }

    override public LobbyData MakeNewData()
    {
        LevelNumData d = new LevelNumData();
        return d;
    }

    override public void SetEnable(bool enable)
    {
        base.SetEnable(enable);
    }

    override public void OnDestroy()
    {
        base.OnDestroy();
        _whiteLabel = null;
    }

    override public void RemoveAll()
    {
        base.RemoveAll();
    }
}
