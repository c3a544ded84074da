/*
 * Drives one chapter-bonus node on the horizontal lobby map: it shows whether the next unclaimed
 * medal reward for a chapter can be claimed, and lets an editor place and orient the node. Init
 * copies BonusData fields, finds the matching HorizontalStageData in the stage controller's item
 * list, and calls SetEnable, which sets the shown flag and runs UpdateStatus. UpdateStatus counts
 * three-medal levels in the chapter's level range and compares that count with the reward
 * thresholds in LPCommon to pick a visual state. The effect coroutines wait until NewLobbyControl
 * reports isAllReady before animating. The editor button handlers cycle flip, direction and
 * rotation, then reposition the dots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HorizontalBonus : HorizontalButton
{
    /// <summary>
    /// UpdatePosition writes _dot[0] to _dot[3], so this array needs at least four sprites.
    /// </summary>
    [SerializeField]
    private UISprite[] _dot;

    [SerializeField]
    private UISprite _lightOpen;

    [SerializeField]
    private UISprite _lightMedal;

    [SerializeField]
    private GameObject _dotAnchor;

    [SerializeField]
    private GameObject _anchor;

    [SerializeField]
    private GameObject _openEffect;

    [SerializeField]
    private GameObject _closedStatic;

    [SerializeField]
    private UISprite _bonusGrade;

    [SerializeField]
    private GameObject _bonusSprite;

    [SerializeField]
    private GameObject _bonusImage;

    // Line1 to Line4 visibility
    private bool _isLineShown;
    /// <summary>
    /// The setter always activates _dotAnchor, whatever the value, and refreshes the texture;
    /// SetEnable goes through it, while the ConnectLine callback writes the backing field directly
    /// and skips both side effects.
    /// </summary>
    public bool isLineShown
    {
        get { return _isLineShown; }
        set
        {
            _isLineShown = value;
            _dotAnchor.SetActive(true);
            UpdateSpriteTexture();
        }
    }


    // Line1 to Line4 index
    // This index equal to TaskHorizontalStageData::bonus::level
    private int _index;
    /// <summary>
    /// UpdateStatus casts this to short and uses it as the key into both chapterRewardMap and
    /// chapterRewardReceiveStatusMap.
    /// </summary>
    public int index
    {
        get { return _index; }
        set { _index = value; }
    }


    /// <summary>
    /// OnButtonA and OnButtonD cycle this value, and GetData writes it back into BonusData.
    /// </summary>
    public enum RoadDirection
    {
        None,
        
        Right,
        Left
    }

    // Line1 to Line4 flip
    private UISprite.Flip _flip;
    public UISprite.Flip flip
    {
        get { return _flip; }
        set { _flip = value; }
    }


    // Line1 to Line4 direction
    [SerializeField]
    private RoadDirection _direction;
    public RoadDirection direction
    {
        get { return _direction; }
        set { _direction = value; }
    }


    // Line1 to Line4 rotate
    public override Vector3 rotate
    {
        get
        {
            return _rotate.localEulerAngles;
        }

        set
        {
            _rotate.localEulerAngles = value;
            _anchor.transform.localEulerAngles = -value; // show and open

            foreach (var euler in _dot) // background
            {
                euler.transform.localEulerAngles = -value;
            }
        }
    }

    // Line1 to Line4 depth
    private int _depth;
    /// <summary>
    /// The widgets are stacked in fixed steps above the base depth: with depth 10, the dots are at
    /// 11, the sprite at 12, the open light at 13, the grade at 14 and the medal light at 15, the
    /// top layer.
    /// </summary>
    public override int depth
    {
        get { return _depth; }
        set
        {
            _depth = value;

            foreach (var euler in _dot)
            {
                euler.depth = value + 1;
            }

            sprite.depth = value + 2;
            _lightOpen.depth = value + 3;
            _grade.depth = value + 4;
            _lightMedal.depth = value + 5;
        }
    }

    // The grade of Line1 to Line4
    [SerializeField]
    public UISprite _grade;
    /// <summary>
    /// Init fills this from BonusData, and a click copies it into prevGrade; UpdateStatus instead
    /// reads the medal from _stageData.bonus.
    /// </summary>
    private int _medal;
    public int medal
    {
        get { return _medal; }
        set { _medal = value; }
    }

    // Line1 to Line4 data
    private HorizontalStageData _stageData;

    // Update HorizontalBonus position by depth
    public void UpdatePosition()
    {
        // The four cases mirror one layout: Horizontally negates x, Vertically negates y, and Both
        // negates both, so dot 0 moves from (10,-23) with Nothing to (-10,23) with Both.
        switch (flip)
        {
            case UISprite.Flip.Nothing:
                _dot[0].transform.localPosition = new Vector3(10f, -23f);
                _dot[1].transform.localPosition = new Vector3(-14f, -14f);
                _dot[2].transform.localPosition = new Vector3(-22f, 10f);
                _dot[3].transform.localPosition = new Vector3(-38f, 30f);
                break;

            case UISprite.Flip.Horizontally:
                _dot[0].transform.localPosition = new Vector3(-10f, -23f);
                _dot[1].transform.localPosition = new Vector3(14f, -14f);
                _dot[2].transform.localPosition = new Vector3(22f, 10f);
                _dot[3].transform.localPosition = new Vector3(38f, 30f);
                break;

            case UISprite.Flip.Vertically:
                _dot[0].transform.localPosition = new Vector3(10f, 23f);
                _dot[1].transform.localPosition = new Vector3(-14f, 14f);
                _dot[2].transform.localPosition = new Vector3(-22f, -10f);
                _dot[3].transform.localPosition = new Vector3(-38f, -30f);
                break;

            case UISprite.Flip.Both:
                _dot[0].transform.localPosition = new Vector3(-10f, 23f);
                _dot[1].transform.localPosition = new Vector3(14f, 14f);
                _dot[2].transform.localPosition = new Vector3(22f, -10f);
                _dot[3].transform.localPosition = new Vector3(38f, -30f);
                break;
        }
    }

    // Update HorizontalBonus road shape by direction
    public void UpdateRoadSprite()
    {
        return;
    }


    // Update HorizontalBonus sprite resource
    public override void UpdateSpriteTexture()
    {
        // Set HorizontalBonus background bg1 or bg0
        if (isLineShown)
        {
            SetSpriteTexture("reward_level_base");
        }
        else
        {
            SetSpriteTexture("reward_level_base");
        }
    }

    // Update line show or hide
    public override void SetEnable(bool enable)
    {
        // The flag is set first so the texture refresh in its setter runs before UpdateStatus
        // picks the visual state.
        isLineShown = enable;
        UpdateStatus();
    }

    // Update line grade and dot light
    public void UpdateStatus()
    {
        // With the level tool present, Init never looked up _stageData, so returning here keeps
        // the code from reading it.
        if (NewStageLevelTool.instance) { return; }


        // -1: initial
        //  0: both dot and grade gray
        //  1: only show dot light
        //  2: only show grade gray
        int status = -1;

        // Get user levelPlayInfo
        int nMedalNum = 0;
        // Counts the levels in the inclusive range startLevel..endLevel that have a play record
        // with three medals; for example, with range 1..10 and only levels 2 and 5 at three
        // medals, nMedalNum is 2.
        var infos = LPCommon.instance.userStageLobbyInfo.levelPlayInfo;
        for (short i = (short)_stageData.startLevel; i <= (short)_stageData.endLevel; ++i)
        {
            if (infos.ContainsKey(i) && infos[i].nMedals == 3)
            {
                nMedalNum++;
            }
        }

        // Get bonus level config
        List<byte> requiredNumOfMedal = null;
        List<byte> chapterRewardReceiveStatus = null;
        // The map is loaded lazily from storage on first use and then kept on LPCommon, so every
        // bonus node shares it.
        if (LPCommon.instance.chapterRewardMap == null)
        {
            LPCommon.instance.chapterRewardMap = NetworkProxy.instance.storage.getBonusLevelRewardMap();
        }
        if (LPCommon.instance.chapterRewardMap != null)
        {
            LPCommon.instance.chapterRewardMap.TryGetValue((short)index, out requiredNumOfMedal);
        }
        if (LPCommon.instance.chapterRewardReceiveStatusMap != null)
        {
            LPCommon.instance.chapterRewardReceiveStatusMap.TryGetValue((short)index, out chapterRewardReceiveStatus);
        }

        // The thresholds are checked in list order, and the first one not yet listed as received
        // decides the state: 1 if the count reaches it, 0 if not; with required [10,20,30],
        // received [10] and 15 medals, threshold 20 is unmet, so the status is 0.
        if (requiredNumOfMedal != null && requiredNumOfMedal.Count > 0)
        {
            if (chapterRewardReceiveStatus != null)
            {
                for (int i = requiredNumOfMedal.Count, k = 0; k < i; k++)
                {
                    if (chapterRewardReceiveStatus.Contains(requiredNumOfMedal[k]) == false)
                    {
                        if (nMedalNum >= requiredNumOfMedal[k])
                        {
                            status = 1;
                        }
                        else
                        {
                            status = 0;
                        }
                        break;
                    }
                }

                // Every threshold is already received, so the node shows the grade state.
                if (status == -1)
                {
                    // 暂时不会出现此种情况
                    status = 2;
                }
            }
            else
            {
                // Without a received list, only the first threshold is compared.
                if (nMedalNum >= requiredNumOfMedal[0])
                {
                    status = 1;
                }
                else
                {
                    status = 0;
                }
            }
        }
        else
        {
            status = 0;
        }

        
        // Update bonus sprite
        bool beBold = false;
        // Status -1 and status 0 both show the closed static art; status 1 shows the openable
        // sprite; status 2 shows the grade.
        if (status == -1)
        {
            _closedStatic.SetActive(true);
            sprite.gameObject.SetActive(false);
            _grade.gameObject.SetActive(false);
        }
        else if (status == 0)
        {
            _closedStatic.SetActive(true);
            sprite.gameObject.SetActive(false);
            _grade.gameObject.SetActive(false);
        }
        else if (status == 1)
        {
            _closedStatic.SetActive(false);
            sprite.gameObject.SetActive(true);
            _grade.gameObject.SetActive(false);
            beBold = true;
        }
        else if (status == 2)
        {
            _closedStatic.SetActive(false);
            sprite.gameObject.SetActive(false);
            _grade.gameObject.SetActive(true);
            beBold = true;
        }
        // For status 1 or 2, medals 1 to 3 select the bronze, silver or gold sprite and hide the
        // bonus art; any other medal value clears beBold and shows the bonus art again.
        if (beBold)
        {
            switch (_stageData.bonus.medal)
            {
                case 1:
                    _bonusGrade.spriteName = "medal_bronze";
                    _bonusSprite.GetComponent<UISprite>().enabled = false;
                    _bonusImage.GetComponent<UISprite>().enabled = false;
                    break;

                case 2:
                    _bonusGrade.spriteName = "medal_silver";
                    _bonusSprite.GetComponent<UISprite>().enabled = false;
                    _bonusImage.GetComponent<UISprite>().enabled = false;
                    break;

                case 3:
                    _bonusGrade.spriteName = "medal_gold";
                    _bonusSprite.GetComponent<UISprite>().enabled = false;
                    _bonusImage.GetComponent<UISprite>().enabled = false;
                    break;

                default:
                    beBold = false;
                    _bonusSprite.GetComponent<UISprite>().enabled = true;
                    _bonusImage.GetComponent<UISprite>().enabled = true;
                    break;
            }
        }
        else
        {
            _bonusSprite.GetComponent<UISprite>().enabled = true;
            _bonusImage.GetComponent<UISprite>().enabled = true;
        }
        // This runs after the switch, so a medal outside 1..3 hides the grade sprite even in
        // status 1 or 2.
        _bonusGrade.gameObject.SetActive(beBold);
    }

    // Begin to show light animation
    public void ShowGradeEffect()
    {
        // Starting the coroutine by name lets Unity stop it with StopCoroutine and the same
        // string.
        StartCoroutine("_showGradeEffect");
    }

    // Show light animation
    IEnumerator _showGradeEffect()
    {
        // Polls once per frame until the lobby is ready, waits one second, and then swaps the
        // sprite for the open effect.
        while (true)
        {
            if (NewLobbyControl.instance.isAllReady) break;
            yield return null;
        }
            
        yield return new WaitForSeconds(1f);
        _openEffect.SetActive(true);
        sprite.gameObject.SetActive(false);
    }

    // Begin to show medal light animation
    public void ShowLightEffect()
    {
        StartCoroutine("_showLightEffect");
    }

    // Show medal light animation
    IEnumerator _showLightEffect()
    {
        while (true)
        {
            if (NewLobbyControl.instance.isAllReady) break;
            yield return null;
        }
        yield return new WaitForSeconds(2f);
        
        // Without an Animation component, the medal light is shown and hidden in the same frame.
        _lightMedal.gameObject.SetActive(true);
        var medalAnimation = _lightMedal.GetComponent<Animation>();
        if (medalAnimation != null)
        {
            medalAnimation.Play("medal_light");
            yield return new WaitForSeconds(medalAnimation["medal_light"].length);
        }
        _lightMedal.gameObject.SetActive(false);
    }

    // Line2 connect to Line3
    public void ConnectLine(float time, System.Action next)
    {
        // The wrapper marks the line as shown only after the fade finishes, and then runs the
        // caller's continuation if one was given.
        StartCoroutine(_connectLine(time, () => {
            _isLineShown = true;
            if (next != null)
            {
                next();
            }
        }));
    }

    // Line2 connect to Line3
    IEnumerator _connectLine(float time, System.Action next)
    {
        UpdateSpriteTexture();
        SetSpriteTexture("reward_level_base");
        _dotAnchor.SetActive(true);

        // Print dot by alpha animation
        var alpha = 0.0f;

        // The time of connecting line
        var duration = time > 0.2F ? time / 0.2f : 0.2F;

        // The alpha speed
        var apy = 1f / duration;

        while (alpha < 1f)
        {
            alpha += apy;
            for (int i = 0; i < _dot.Length; ++i)
            {
                // The dots fade out: each alpha is set to one minus the accumulated progress.
                _dot[i].alpha = 1.0f - alpha;
            }

            var fade = 0.2f;
            yield return new WaitForSeconds(fade);
        }

        _dotAnchor.SetActive(true);
        // The open light appears only after the fade loop ends, just before the continuation runs.
        _lightOpen.gameObject.SetActive(true);

        if (next != null)
        {
            next();
        }
    }

    // Need init scale
    public override void InitButtonAnim()
    {
        base.InitButtonAnim();
        // The base animation setup can leave another scale, so the scale is reset to one here.
        transform.localScale = Vector3.one;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // Clearing these references after base cleanup keeps the destroyed node from holding on to
        // its child widgets.
        _lightOpen = null;
        _lightMedal = null;
        _grade = null;
        _dot = null;
        _dotAnchor = null;
        _anchor = null;
    }

    // Init HorizontalBonus with data
    public override void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        base.Init(data, anchor, control);

        if (data != null)
        {
            // The cast assumes the data passed to a bonus node is always a BonusData.
            var bonus = (BonusData)data;

            // index comes from TaskHorizontalStageData::bonus::level
            // In other words, it is a bonus's level.
            index = bonus.level;
            flip = bonus.flip;
            medal = bonus.medal;

            direction = bonus.direction;
            
            // Make sure it is not NewStageLevelTool
            if (!NewStageLevelTool.instance)
            {
                // Read data from HorizontalStageController::_listItems by bonus.level
                // And set medal parameter
                var items = HorizontalStageController.instance._listItems;
                // The loop checks every item in _listItems. If
                // no match is found, _stageData stays null, and UpdateStatus and
                // OnButtonClickedBonus dereference it.
                for (int i = items.Count, k = 0; k < i; ++k)
                {
                    if (items[k].bonus != null && items[k].bonus.level == bonus.level)
                    {
                        _stageData = items[k];
                        break;
                    }
                }
            }


            // Update new HorizontalBonus state
            SetEnable(!_stage.isLocked);
            UpdatePosition();
            UpdateRoadSprite();
        }

        // Do not transform scale
        gameObject.transform.localScale = Vector3.one;
    }


    #region Cosmos Editor Functions

    public override LobbyData MakeNewData()
    {
        var data = new BonusData();
        return data;
    }

    public override LobbyData GetData()
    {
        var data = (BonusData)base.GetData();

        // The level is derived from the stage index, so a stage with Index 4 saves level 10005.
        data.level = 10001 + _stage.Index; // 暂时性解决
        data.flip = flip;
        data.direction = direction;
        return data;
    }

    public void OnButtonClickedBonus()
    {
        // A click is ignored for a locked stage, for a stage index at or beyond lastUnlockStage,
        // or when offline; the touch event is sent before the offline check, so it is logged even
        // when the request is then refused.
        if (_stage.isLocked) { return; }
        if(_stageData.index >= LPCommon.instance.lastUnlockStage) { return; }

        NewbieDotController.Send("scene", "touch", "lobby", "level" + _index);
        if (NetworkProxy.CheckOfflineAndShowHint("offline_need_network")) { return; }

        if (!NewStageLevelTool.instance)
        {
            // The current medal is saved before the reward request starts.
            LPCommon.instance.prevGrade = medal;
            StartCoroutine(OnPlayBonus());
        }
    }

    // HorizontalBonus clicked event
    IEnumerator OnPlayBonus()
    {
        Speaker.instance.Play(SoundTags.IG_FX_LEVEL_CLICK);

        // Input is disabled for the length of the button_press clip and then re-enabled; without
        // an Animation component, the reward request is sent right away.
        Animation anim = _anchor.GetComponent<Animation>();
        if (anim)
        {
            LobbyUIControl.instance.SetInputEnabled(false, true);
            anim.Play();

            // When click HorizontalBonus, it will scale for click effect.
            yield return new WaitForSeconds(anim["button_press"].length);

            LobbyUIControl.instance.SetInputEnabled(true, true);
        }

        _stage.REQGetMapRewardInfo();
        yield break;
    }
    
    public override void OnButtonC()
    {
        // Cycles Nothing → Horizontally → Vertically → Both → Nothing; values outside these four
        // are left unchanged.
        switch (flip)
        {
            case UISprite.Flip.Nothing:
                flip = UISprite.Flip.Horizontally;
                break;

            case UISprite.Flip.Horizontally:
                flip = UISprite.Flip.Vertically;
                break;

            case UISprite.Flip.Vertically:
                flip = UISprite.Flip.Both;
                break;

            case UISprite.Flip.Both:
                flip = UISprite.Flip.Nothing;
                break;
        }

        UpdatePosition();
        UpdateRoadSprite();
        Logger.Log("sprite.flip = " + sprite.flip);
    }

    public override void OnButtonD()
    {
        // Cycles None → Left → Right → None; OnButtonA below steps through the same cycle in
        // reverse.
        switch (direction)
        {
            case RoadDirection.None:
                direction = RoadDirection.Left;
                break;

            case RoadDirection.Left:
                direction = RoadDirection.Right;
                break;

            case RoadDirection.Right:
                direction = RoadDirection.None;
                break;
        }

        UpdatePosition();
        UpdateRoadSprite();
    }
    
    public override void OnButtonA()
    {
        switch (direction)
        {
            case RoadDirection.None:
                direction = RoadDirection.Right;
                break;

            case RoadDirection.Left:
                direction = RoadDirection.None;
                break;

            case RoadDirection.Right:
                direction = RoadDirection.Left;
                break;
        }

        UpdatePosition();
        UpdateRoadSprite();
    }

    public override void OnButtonLeftArrow()
    {
        // Adds 90 degrees and wraps at 360, so 270 becomes 0; only the z angle is kept, and x and
        // y are reset to zero.
        var euler = rotate;
        var angle = euler.z;
        angle += 90;

        if (angle >= 360)
        {
            angle -= 360;
        }

        rotate = new Vector3(0, 0, angle);
        UpdatePosition();
        UpdateRoadSprite();
    }

    public override void OnButtonRightArrow()
    {
        // Subtracts 90 degrees and wraps below zero, so 0 becomes 270.
        var euler = rotate;
        var angle = euler.z;
        angle -= 90;

        if (angle < 0)
        {
            angle += 360;
        }

        rotate = new Vector3(0, 0, angle);
        UpdatePosition();
        UpdateRoadSprite();
    }

    public override void ShowOpenEffect()
    {
        StartCoroutine("_showOpenEffect");
    }

    IEnumerator _showOpenEffect()
    {
        while (true)
        {
            if (NewLobbyControl.instance.isAllReady) break;
            yield return null;
        }

        yield return new WaitForSeconds(1f);

        GameObject clone;
        UISprite cloneSprite;
        UISpriteAnimation cloneAnim;

        // Create custom effect
        Speaker.instance.Play(SoundTags.IG_FX_MEDAL);

        // Takes pooled object 10 from the flyweights, attaches it at this node's origin, replays
        // its sprite animation, waits for it to finish, and returns the object to the pool.
        if (NewLobbyControl.instance && NewLobbyControl.instance.flyweights)
        {
            clone = (GameObject)NewLobbyControl.instance.flyweights.Acquire(10);
            if (clone != null)
            {
                clone.transform.parent = transform;
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localScale = Vector3.one;

                cloneSprite = clone.GetComponent<UISprite>();
                // The sprite is told its parent changed after reparenting, so it picks up its new
                // parent.
                cloneSprite.ParentHasChanged();

                cloneAnim = clone.GetComponent<UISpriteAnimation>();
                cloneAnim.Reset();

                while (cloneAnim.isPlaying) { yield return null; }
                cloneAnim.StopAnimation();
            }
            else
            {
                Logger.Log("HorizontalMedalEffect is null !!!!!!!!!!!!!!!!!!!!");
            }

            if (NewLobbyControl.instance.flyweights)
            {
                NewLobbyControl.instance.flyweights.Release(clone);
            }
        }
    }
    #endregion
}
