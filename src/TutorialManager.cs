/*
 * Runs one-at-a-time guided tutorial steps and keeps a per-step "already studied" flag in memory
 * and in PlayerPrefs. StartTutorial checks and marks that flag, then hands the step id to
 * TutorialControl.CheckTutorial; NextStep advances only while the same step is current.
 * Highlighting saves each target's layer in the layers dictionary before moving it onto a
 * highlight layer, and CancelHighLight/CancelAllHighLight put it back. getButtonForTutorial and
 * TutorialButtonClick temporarily swap a button's click handlers so that a click advances the
 * tutorial before the original handlers run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TutorialManager : MonoBehaviour
{
    public Camera uiCamera;
    public Camera highLightCamera;
    public Camera battleHighLightCamera;

    /// <summary>
    /// Step ids are passed to TutorialControl.CheckTutorial as ints; a level-start variant of a
    /// step is stored under the id plus 50000.
    /// </summary>
    public enum TutorialStep
    {
        None = 0,

        Outside_1 = 800,                    //第一关：点击第一关
        Outside_1_nextlevel = 801,			//第一关通关领取奖励后点击继续

        Outside_2 = 802,                    //第二关：点击第二关
        Outside_2_nextlevel = 803,			//第二关通关领取奖励后点击继续

        Outside_3 = 804,                    //角色修炼界面
        Outside_4 = 805,                    //角色修炼界面英雄选择菜单
        Outside_6 = 807,					//第17关，点击第17关
        Outside_7 = 808,					//第4关，点击第4关
        Outside_8 = 809,					//打开第4关开始界面
        Outside_9 = 810,					//SSR伸手指
        Outside_10 = 811,					//掌白
        Outside_11 = 812,					//水仙
        Outside_12 = 813,					//窦娥
        Outside_13 = 814,
        Outside_14 = 815,
        Outside_15 = 816,
        Outside_16 = 817,					//商城抽卡1
        Outside_17 = 818,					//商城抽卡2
        Outside_18 = 819,					//商城抽卡3
        Outside_19 = 820,					//商城抽卡4
        Outside_20 = 821,					//英雄界面教程
        Outside_21 = 822,					//英雄界面教程


        /// <summary>
        /// Offset marker: 800 as a level-start lesson is tracked as 50800, which has no named
        /// member and exists only as a cast value.
        /// </summary>
        Outside_StartLevel = 50000,

    }
    public const string PanelPath = "UI_Popup/Camera_UI/UIControl/Anchor/";
    private static TutorialManager _instance = null;

    [SerializeField]
    private Animator mask;

    private const string Prefix = "Tutorial_";

    /// <summary>
    /// Backing field for the control property, created in Awake.
    /// </summary>
    private TutorialControl cmh = null;

    /// <summary>
    /// Completed flag per step id, keyed by raw ids including the +50000 level-start ids.
    /// </summary>
    private Dictionary<TutorialStep, bool> map;

    /// <summary>
    /// Backing field for currStep; None means no guided step is running.
    /// </summary>
    private TutorialStep cmi = TutorialStep.None;

    /// <summary>
    /// Pairs of (stage tutorial index, control.tutorialStep) during which HighLightBaseHold does
    /// nothing.
    /// </summary>
    public Vector2[] exceptSteps;

    public static Vector2 Tutorial_805_BaseHold = new Vector2(5f, 3f);
    public static TutorialManager instance
    {
        // When no instance exists, a new GameObject is built. AddComponent runs Awake, which also
        // assigns _instance. Serialized fields such as mask and the cameras stay unset on an
        // instance made this way.
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("TutorialManager");
                GameObject.DontDestroyOnLoad(obj);
                _instance = obj.AddComponent<TutorialManager>();
                return _instance;
            }
            return _instance;
        }
    }
    public TutorialControl control
    {
        get
        {
            return cmh;
        }
        private set
        {
            cmh = value;
        }
    }
    public TutorialStep currStep
    {
        get
        {
            return cmi;
        }
        private set
        {
            cmi = value;
        }
    }
    /// <summary>
    /// Highlight targets that belong to a BaseHold, so CancelAllHighLight can let that BaseHold
    /// undo its own highlight.
    /// </summary>
    private Dictionary<GameObject , BaseHold > baseHoldMap;
    /// <summary>
    /// Original layer of each highlighted object, recorded on the first highlight and used to
    /// restore it.
    /// </summary>
    private Dictionary<GameObject, int> layers;

    /// <summary>
    /// Objects that received a UIPanel from HightLightOutsideObj; CancelHighLight destroys that
    /// panel again.
    /// </summary>
    List<GameObject> uiPanels;

    void  Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);

        control = gameObject.AddComponent<TutorialControl>();

        map = new Dictionary<TutorialStep, bool>();
        layers = new Dictionary<GameObject, int>();
        uiPanels = new List<GameObject>();
        baseHoldMap = new Dictionary<GameObject, BaseHold>();

        currStep = TutorialStep.None;

        // Loads flags from keys without a user prefix, such as "Tutorial_800". InitTutorialStep
        // later rebuilds the map with per-user keys.
        TutorialStep[] enums = (TutorialStep[])Enum.GetValues(typeof(TutorialStep));
        foreach (TutorialStep b in enums)
        {
            if (b == TutorialStep.None) continue;
            string key = Prefix + (int)b;

            bool value = false;
            if (PlayerPrefs.HasKey(key))
            {
                value = PlayerPrefs.GetInt(key) == 1;
            }
            map.Add(b, value);
        }
    }

    /// <summary>
    /// Rebuilds the completed flags for the current user, so LPCommon.instance.user must already be
    /// loaded. For user 42 and step 800 it reads "42Tutorial_800", then "42Tutorial_50800" into the
    /// level-start entry.
    /// </summary>
    public void InitTutorialStep()
    {
        if (map == null)
        {
            map = new Dictionary<TutorialStep, bool>();
        }
        else
        {
            map.Clear();
        }

        TutorialStep[] enums = (TutorialStep[])Enum.GetValues(typeof(TutorialStep));
        foreach (TutorialStep b in enums)
        {
            if (b == TutorialStep.None) continue;
            string front = LPCommon.instance.user._number.ToString();
            string key = front + Prefix + (int)b;
            bool value = false;
            if (PlayerPrefs.HasKey(key))
            {
                value = PlayerPrefs.GetInt(key) == 1;
            }
            map.Add(b, value);
            string startKey = front + Prefix + ((int)b + 50000);
            if (PlayerPrefs.HasKey(startKey))
            {
                map[(TutorialStep)((int)b + 50000)] = PlayerPrefs.GetInt(startKey) == 1;
            }
        }
    }

    /// <summary>
    /// 仅限编辑器使用
    /// </summary>
    public static void ClearAllInEditor()
    {
        TutorialStep[] enums = (TutorialStep[])Enum.GetValues(typeof(TutorialStep));
        foreach (TutorialStep b in enums)
        {
            if (b == TutorialStep.None) continue;
            string front = LPCommon.instance.user._number.ToString();
            string key = front + Prefix + (int)b;
            if (PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.DeleteKey(key);
            }
        }

        if (PlayerPrefs.HasKey("Open_Pop15"))
        {
            PlayerPrefs.DeleteKey("Open_Pop15");
        }
    }

    /// <summary>
    /// Clearing _instance lets the instance getter build a new manager after this one is destroyed.
    /// </summary>
    void OnDestroy()
    {
        _instance = null;

        map = null;
        layers = null;
        control = null;
        baseHoldMap = null;

        currStep = TutorialStep.None;
    }

    /// <summary>
    /// Returns false if the step is None or already studied. For a LevelStart type, the flag
    /// checked is the offset one, so Outside_1 checks 50800. A lesson still running is ended first,
    /// so only one is active at a time. The step is marked studied and saved as soon as it starts,
    /// whatever CheckTutorial does.
    /// </summary>
    public bool StartTutorial(TutorialStep step, bool ignoreLevelLimit = false, TutorialControl.TutorialType type = TutorialControl.TutorialType.None)
    {
        if (step == TutorialStep.None)
        {
            return false;
        }
        if (type == TutorialControl.TutorialType.LevelStart)
        {
            if (IsStudyed((TutorialManager.TutorialStep)((int)step + 50000))) return false;
        }
        else
        {
            if (IsStudyed(step)) return false;
        }
        if (control.isOngoing)
        {
            control.GameTutorialEnd(false, true);
        }
        currStep = step;
        // Resets the sub-step counter so CheckTutorial begins the lesson from its first sub-step.
        control.tutorialStep = 0;
        control.CheckTutorial((int)currStep, ignoreLevelLimit, type);

        TutorialStep t = (TutorialStep)((int)step + (type == TutorialControl.TutorialType.LevelStart ? 50000 : 0));
        if (map.ContainsKey(t))
        {
            map[t] = true;
        }
        else
        {
            map.Add(t, true);
        }

        string front = LPCommon.instance.user._number.ToString();
        // The saved key uses the same offset as the map key, so after a reload through
        // InitTutorialStep a level-start lesson reads back as the offset step.
        string key = front + Prefix + (int)t;
        PlayerPrefs.SetInt(key, 1);
        return true;
    }

    /// <summary>
    /// Advances only if the given step is the current one, so a stale caller cannot move another
    /// lesson forward. No tutorial type is passed here, unlike StartTutorial.
    /// </summary>
    public bool NextStep(TutorialStep step, bool ignoreLevelLimit = false)
    {
        if (currStep == TutorialStep.None)
        {
            return false;
        }
        if (currStep != step)
        {
            return false;
        }
        control.CheckTutorial((int)currStep, ignoreLevelLimit);

        return true;
    }

    /// <summary>
    /// Same test as IsSomeStep: true only when the given step is the running one.
    /// </summary>
    public bool checkstep(TutorialStep step)
    {
        if (currStep == TutorialStep.None)
        {
            return false;
        }
        if (currStep != step)
        {
            return false;
        }
        return true;
    }

    public bool NextStep(bool ignoreLevelLimit = false)
    {
        return NextStep(currStep, ignoreLevelLimit);
    }

    /// <summary>
    /// An unknown step counts as not studied.
    /// </summary>
    public bool IsStudyed(TutorialStep step)
    {
        if (map.ContainsKey(step))
        {
            return map[step];
        }
        return false;
    }

    /// <summary>
    /// Marks a step studied in memory only; nothing is written to PlayerPrefs.
    /// </summary>
    public void AddTutorialStep(TutorialStep step)
    {
        if (map.ContainsKey(step))
        {
            map[step] = true;
        }
        else
        {
            map.Add(step, true);
        }
    }

    /// <summary>
    /// Returns early while the mask is active, so the fade animation is not restarted by repeated
    /// calls.
    /// </summary>
    public void TutorialMaskShow()
    {
        if (mask)
        {
            if (mask.gameObject.activeSelf)
            {
                return;
            }
            mask.gameObject.SetActive(true);
            mask.Play("tutorialTransparency");
        }
    }

    public void TutorialMaskHide()
    {
        if (mask)
        {
            mask.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Skipped when no lesson is running, during Outside_4, or when a stage tutorial matches an
    /// exceptSteps pair. The pair (3,2) blocks highlighting while tutorialIndex is 3 and
    /// control.tutorialStep is 2. The BaseHold is remembered only on its first registration.
    /// </summary>
    public void HighLightBaseHold(GameObject target , BaseHold baseHold = null)
    {
        Debug.Log("HighLightBaseHold " + isOnGoing);
        if (isOnGoing)
        {
            if (currStep != TutorialStep.None)
            {
                if (currStep == TutorialStep.Outside_4)
                {
                    return;
                }
            }
            else if (StageControl.instance && StageControl.instance.tutorialIndex != -1)
            {
                if (exceptSteps != null)
                {
                    for (int i = 0; i < exceptSteps.Length; i++)
                    {
                        if (exceptSteps[i].x == StageControl.instance.tutorialIndex && exceptSteps[i].y == control.tutorialStep)
                        {
                            return;
                        }
                    }
                }
            }
            HighLight(target);
            if (baseHold != null && !baseHoldMap.ContainsKey(target))
            {
                baseHoldMap.Add(target, baseHold);
            }
        }
    }

    public void HighLight(GameObject target)
    {
        if (PushInLayerMap(target))
        {
            LPUtilities.ChangeLayer(target, LayerManager.instance.BattleHighLightLayer);
        }
    }

    /// <summary>
    /// Returns false for null or already-recorded targets. A second highlight therefore cannot
    /// overwrite the saved layer with the highlight layer.
    /// </summary>
    public bool PushInLayerMap(GameObject target)
    {
        if (target == null)
        {
            return false;
        }
        if (layers.ContainsKey(target))
        {
            return false;
        }
        layers.Add(target, target.layer);
        return true;
    }

    /// <summary>
    /// The target is deactivated while its layer changes and reactivated afterwards. A UIPanel is
    /// added only if none exists, and only such added panels are tracked for removal.
    /// </summary>
    public void HightLightOutsideObj(GameObject target, int depth = 0)
    {
        if (PushInLayerMap(target))
        {
            target.SetActive(false);
            if (target.GetComponent<UIPanel>() == null)
            {
                UIPanel ui = target.AddComponent<UIPanel>();
                ui.depth = depth;

                if (uiPanels.IndexOf(target) == -1)
                {
                    uiPanels.Add(target);
                }
            }
            LPUtilities.ChangeLayer(target, LayerManager.instance.OutsideHighLightLayer);
            target.SetActive(true);
        }
    }

    /// <summary>
    /// Array order becomes panel depth 0, 1, 2, and so on.
    /// </summary>
    public void HightLightOutsideObj(GameObject[] targets)
    {
        for (int i = 0; i < targets.Length; i++)
        {
            HightLightOutsideObj(targets[i], i);
        }
    }

    /// <summary>
    /// The layer is restored only if it differs from the saved one; otherwise an error is logged.
    /// The layers entry is removed either way, so the target can be highlighted again.
    /// </summary>
    public void CancelHighLight(GameObject target)
    {
        Logger.Log("CancelHighLight start1");
        if (MUtilUnity.IsNullOrDestroyed(target))
        {
            return;
        }
        if (layers.ContainsKey(target))
        {
            Logger.Log("CancelHighLight start2");
            bool isDestroyed = MUtilUnity.IsNullOrDestroyed(target);
            if (!isDestroyed && target.layer != layers[target])
            {
                Logger.Log("CancelHighLight start3 change layer");
                Logger.Log("CancelHighLight  layer----------" + layers[target]);
                LPUtilities.ChangeLayer(target, layers[target]);
            }
            else
            {
                Logger.LogError("CancelHighLight error");
            }

            layers.Remove(target);

            if (uiPanels.IndexOf(target) != -1)
            {
                if (!isDestroyed)
                {
                    GameObject.Destroy(target.GetComponent<UIPanel>());
                    // Removes a Rigidbody along with the UIPanel that HightLightOutsideObj added.
                    GameObject.Destroy(target.GetComponent<Rigidbody>());
                }
                uiPanels.Remove(target);
            }
        }
    }

    public void CancelAllHighLight()
    {
        // Iterates over a copy of the keys because CancelHighLight removes entries from layers
        // during the loop. Null or destroyed keys are skipped and stay in the map.
        List<GameObject> list = new List<GameObject>(this.layers.Keys);
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (MUtilUnity.IsNullOrDestroyed(list[i]))
            {
                continue;
            }
            // BaseHold targets are removed from baseHoldMap here; TutorialHighLight(false) cancels
            // them through CancelHighLight, which restores the layer and drops the layers entry.
            if (baseHoldMap.ContainsKey(list[i]))
            {
                baseHoldMap[list[i]].TutorialHighLight(false);
                baseHoldMap.Remove(list[i]);
            }
            else
            {
                CancelHighLight(list[i]);
            }
        }
        control.removeHighLightJewel();
    }

    /// <summary>
    /// level 第几关 表示外部界面是开始页面还是通关页面
    /// step 是"完整"的步骤
    /// </summary>
    public void NextStepByClickLevel(int level)
    {
        this.ExcuteNextStep(this.GetStartPanelStep(level), level);
    }

    private void ExcuteNextStep(TutorialStep step, int level)
    {
        if (step != TutorialStep.None)
        {
            NextStep(step);
        }
        else
        {
            Logger.Log("没有找到Level = " + level + " 的引导！");
        }
    }

    public TutorialStep GetStartPanelStep(int level)
    {
        TutorialStep step = TutorialStep.None;
        switch (level)
        {
            case 1:
                {
                    step = TutorialStep.Outside_1;
                    break;
                }
            case 2:
                {
                    step = TutorialStep.Outside_2;
                    break;
                }
            case 17:
                {
                    step = TutorialStep.Outside_6;
                    break;
                }
            case 4:
                {
                    step = TutorialStep.Outside_7;
                    break;
                }
        }

        return step;
    }

    public void NextStepByClickPlay(int level)
    {
        this.NextStepByClickLevel(level);
    }

    /// <summary>
    /// Level 1 advances Outside_1, which must already be running. Levels 2 and 17 start their
    /// mapped step. Level 4 starts Outside_8 instead of its click step Outside_7.
    /// </summary>
    public void TutorialByOpenStartPanel(int level)
    {
        if (level == 1)
        {
            NextStepByClickLevel(level);
        }
        else if (level == 2 || level == 17 || level == 4)
        {
            if (level == 4)
            {
                StartTutorial(TutorialStep.Outside_8);
            }
            else
            {
                StartTutorial(GetStartPanelStep(level));
            }
        }
    }

    public void NextStepByClickNextLevel(int level)
    {
        this.ExcuteNextStep(this.GetResultPanelStep(level), level);
    }

    /// <summary>
    /// For levels other than 1 and 2 the step is None, and StartTutorial returns false.
    /// </summary>
    public void StartTutorialByOpenResultPanel(int level)
    {
        StartTutorial(GetResultPanelStep(level));
    }

    private TutorialStep GetResultPanelStep(int level)
    {
        TutorialStep step = TutorialStep.None;
        switch (level)
        {
            case 1:
                {
                    step = TutorialStep.Outside_1_nextlevel;
                    break;
                }
            case 2:
                {
                    step = TutorialStep.Outside_2_nextlevel;
                    break;
                }
        }

        return step;
    }

    /// <summary>
    /// Ends the current step locally, undoes every highlight and hides the mask. TutorialControl's
    /// own state is not reset here.
    /// </summary>
    public void Clear()
    {
        currStep = TutorialStep.None;
        CancelAllHighLight();
        TutorialMaskHide();
    }

    /// <summary>
    /// Projects the target through the highlight camera to screen space, then back through the UI
    /// camera. The result is a UI-space position at the depth that came from the first camera.
    /// </summary>
    public Vector2 TransPos(GameObject target, bool inBattle = false)
    {
        Camera cam = inBattle ? battleHighLightCamera : highLightCamera;
        Vector3 retval = cam.WorldToScreenPoint(target.transform.position);
        return uiCamera.ScreenToWorldPoint(retval);
    }

    /// <summary>
    /// True only when the step is current and TutorialControl is on the given sub-step index.
    /// </summary>
    public bool IsSomeStepIndex(TutorialStep step , int index)
    {
        if (currStep == TutorialStep.None)
        {
            return false;
        }
        if (currStep != step)
        {
            return false;
        }
        if (control.tutorialStep != index)
        {
            return false;
        }
        return true;
    }

    public bool IsSomeStep(TutorialStep step)
    {
        if (currStep == TutorialStep.None)
        {
            return false;
        }
        if (currStep != step)
        {
            return false;
        }
        return true;
    }

    public bool isOnGoing
    {
        get
        {
            // Parsed as (stage tutorial active OR a manager step set) AND control.isOngoing, so
            // both sides must hold.
            return (StageControl.instance && StageControl.instance.tutorialIndex != -1 || currStep != TutorialStep.None) && control.isOngoing;
        }
    }
    public UIButton _tutorialButton;
    public List<EventDelegate> _tutorialCallback;
    public List<EventDelegate> _tutorialButtonDelegate;
    public bool _isJump;

    /// <summary>
    /// Runs once in place of the original handlers. It advances the step, runs the saved handlers
    /// unless _isJump is set, restores them and clears the saved lists, so later clicks behave
    /// normally.
    /// </summary>
    public void TutorialButtonClick()
    {
        NextStep();
        UIEventTrigger component = this._tutorialButton.GetComponent<UIEventTrigger>();
        if (this._tutorialCallback != null)
        {
            // Sets the current trigger so the restored handlers can read it as they would during a
            // normal click.
            UIEventTrigger.current = component;
            if (!this._isJump)
            {
                EventDelegate.Execute(this._tutorialCallback);
            }
            component.onClick = this._tutorialCallback;
            UIEventTrigger.current = null;
            this._tutorialCallback = null;
        }
        // The saved button handlers run only if the button is enabled. Otherwise they are neither
        // run nor restored here, and the redirect list stays on the button.
        if (this._tutorialButtonDelegate != null && this._tutorialButton.isEnabled)
        {
            UIButton.current = this._tutorialButton;
            if (!this._isJump)
            {
                EventDelegate.Execute(this._tutorialButtonDelegate);
            }
            UIButton.current = null;
            this._tutorialButton.onClick = this._tutorialButtonDelegate;
            this._tutorialButtonDelegate = null;
        }
        this._isJump = false;
    }

    /// <summary>
    /// Saves the button's UIEventTrigger and UIButton click lists and replaces each with a single
    /// call to TutorialButtonClick. The UIButton list is swapped only if it already has handlers.
    /// </summary>
    public void getButtonForTutorial(string path, bool isJump)
    {
        this._isJump = isJump;
        this._tutorialButton = GameObject.Find(path).GetComponent<UIButton>();
        if (this._tutorialButton == null)
        {
            return;
        }
        GameObject gameObject = GameObject.Find(path);
        UIEventTrigger component = this._tutorialButton.GetComponent<UIEventTrigger>();
        if (component != null)
        {
            _tutorialCallback = component.onClick;
            List<EventDelegate> list = new List<EventDelegate>();
            list.Add(new EventDelegate(this, "TutorialButtonClick"));
            component.onClick = list;
        }
        if (this._tutorialButton.onClick.Count > 0)
        {
            this._tutorialButtonDelegate = this._tutorialButton.onClick;
            List<EventDelegate> list2 = new List<EventDelegate>();
            list2.Add(new EventDelegate(this, "TutorialButtonClick"));
            this._tutorialButton.onClick = list2;
        }
    }
}
