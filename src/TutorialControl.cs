/*
 * Runs step-by-step guided tutorials over the match board and over the lobby and popup UI.
 * CheckTutorial is the entry point, and each call to it plays one step. It checks the completion
 * state and a level gate, loads the XML step data on first use, and dispatches by tutorial number
 * to a fixed PlayTutorialNNN method. Numbers the switch does not name go to a data-driven player
 * for Stage or LevelStart tutorials; afterwards tutorialStep is advanced unless that step ended
 * the tutorial. The step methods share one instantiated Tutorial_0_Control panel, the static
 * _stage board, and the pick, highlight and manual jewel-stack lists, which AddJewelData and
 * PlayTutorialStageMain fill and which CheckPickJewel and GetManualCategory read during play.
 * GameTutorialEnd tears everything down: it records completion, resets the shared lists and flags,
 * restores board input and hides the tutorial root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class TutorialControl : MonoBehaviour
{
    /// <summary>
    /// One queued jewel for the manual stack. eColor is the category to hand out and pos is the
    /// column index into _manualJewelStack, so it must lie between 0 and 8.
    /// </summary>
    [Serializable]
    public struct JewelStack
    {
        public Category eColor;
        public int pos;
    }

    /// <summary>
    /// One step of a level-start tutorial, read from a MissionStart XML node by LoadLevelStartData.
    /// iStep is matched against the 1-based step counter and iPosY becomes the panel offset.
    /// isButton sends strButtonPath and isButtonJump to TutorialManager.getButtonForTutorial, and
    /// any non-empty strButtonPath is also highlighted.
    /// </summary>
    [Serializable]
    public struct LevelStartTutorialData
    {
        public int iStep;
        public string strText;
        public int iPosY;
        public bool isButton;
        public bool isButtonJump;
        public string strButtonPath;
    }

    /// <summary>
    /// All steps for one level, grouped by LoadLevelStartTutorialData. PlayTutorialLevelStartMain
    /// picks the entry whose iLevel equals the running tutorial number.
    /// </summary>
    [Serializable]
    public struct LevelStartTutorialDatas
    {
        public int iLevel;
        public List<LevelStartTutorialData> dataList;
    }

    /// <summary>
    /// Stage event that PlayTutorial0 pushes to the front of the stage's event list. Process only
    /// logs and then removes the event from the stage, so it is processed a single time.
    /// </summary>
    public class TutorialOne : Stage.IEvent
    {
        private Action<Stage> _action;

        public TutorialOne(Stage s)
        {
            Logger.Log("TutorialOne(Stage s) ");
        }

        public void Process(Stage s)
        {
            Logger.Log("Process(Stage s) ");
            s.Remove(this);
        }
    }

    /// <summary>
    /// Board setup for one scripted step, looked up by its stageID string, such as "0_1", in
    /// AddJewelData. A -1 in any pick coordinate disables the pick pair. FingerPos and state drive
    /// the finger animation, HighLightJewels adds lit cells, and JewelStacks seeds the manual spawn
    /// queues.
    /// </summary>
    [Serializable]
    public struct TutorialData
    {
        public string stageID;
        public TutorialPos PickJewel_1;
        public TutorialPos PickJewel_2;
        public TutorialPos FingerPos;
        public FingerAnimState state;
        public List<TutorialPos> HighLightJewels;
        public List<JewelStack> JewelStacks;
    }

    /// <summary>
    /// Numbered list of board cells to highlight. A stage step refers to it through
    /// iHighLightJewel_ID.
    /// </summary>
    [Serializable]
    public struct TutorialHighLightJewelInfo
    {
        public int iID;
        public List<TutorialPos> HighLightJewels;
    }

    /// <summary>
    /// Numbered set of queued jewels. A stage step refers to it through iJewelStack_ID, and its
    /// entries are pushed into _manualJewelStack in order.
    /// </summary>
    [Serializable]
    public struct TutorialJewelStackInfo
    {
        public int iID;
        public List<JewelStack> JewelStacks;
    }

    /// <summary>
    /// Board cell coordinate as x then y, matching the _stage.baseholds[x][y] indexing. For pick
    /// jewels, -1 in any of the four values turns the pick pair off.
    /// </summary>
    public struct TutorialPos
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// One data-driven stage step, parsed by LoadStepInfo. ePickJewel_1 and ePickJewel_2 are the
    /// pair the player must swap. iHighLightJewel_ID and iJewelStack_ID refer to the numbered sets
    /// when they are greater than 0. TextPos.y becomes the panel offset.
    /// </summary>
    [Serializable]
    public struct TutorialStepInfo
    {
        public int iStep;
        public string strText;
        public TutorialPos ePickJewel_1;
        public TutorialPos ePickJewel_2;
        public TutorialPos eFingerPos;
        public FingerAnimState eState;
        public int iHighLightJewel_ID;
        public int iJewelStack_ID;
        public TutorialPos TextPos;
        public TutorialManager.TutorialStep eNext;
    }

    /// <summary>
    /// All steps of one stage tutorial. PlayTutorialStageMain compares iStageID with the tutorial
    /// number and then searches StepInfos by step value.
    /// </summary>
    [Serializable]
    public struct TutorialStepInfos
    {
        public int iStageID;
        public List<TutorialStepInfo> StepInfos;
    }

    /// <summary>
    /// Selects the player for numbers that CheckTutorial's switch does not name: Stage uses
    /// PlayTutorialStageMain and LevelStart uses PlayTutorialLevelStartMain, while None and OutSide
    /// play nothing there. Only Stage makes GameTutorialEnd record the tutorial as learned.
    /// </summary>
    public enum TutorialType
    {
        None = -1,
        Stage = 0,
        LevelStart = 1,
        OutSide = 2
    }
    #region
    /// <summary>
    /// Static, so the board passed to NewStage is shared by every TutorialControl. The highlight,
    /// arrow and manual-stack helpers index its baseholds by x and then y.
    /// </summary>
    private static Stage _stage;
    /// <summary>
    /// Step data per stage from the XML. CheckTutorial calls LoadTutorialData only while this list
    /// is empty, so the file is normally parsed once.
    /// </summary>
    public List<TutorialStepInfos> _tutorialStepInfoLists;

    /// <summary>
    /// Highlight sets by ID, rebuilt from the HighLightJewel XML nodes on each load.
    /// </summary>
    public List<TutorialHighLightJewelInfo> _tutorialHighJewels;
    /// <summary>
    /// Jewel stack sets by ID, rebuilt from the JewelStack XML nodes on each load.
    /// </summary>
    public List<TutorialJewelStackInfo> _tutorialJewelStacks;
    /// <summary>
    /// Scripted board setups. This class only reads the list, and AddJewelData matches its entries
    /// by stageID.
    /// </summary>
    public List<TutorialData> _tutorialLists;
    /// <summary>
    /// The single tutorial panel in use. Step 0 of most tutorials creates it, later steps of the
    /// same tutorial reuse it, and GameTutorialEnd hides it and drops the reference.
    /// </summary>
    private Tutorial_0_Control _tutorial0Control;
    /// <summary>
    /// Set to false on every exit from CheckTutorial, including the early returns.
    /// </summary>
    public bool tutorialCheck;
    /// <summary>
    /// Backing value for tutorialStep. -1 means no tutorial is running, which is what isOngoing
    /// tests.
    /// </summary>
    public int _tutorialStep;
    /// <summary>
    /// Number of the tutorial being run, stored by CheckTutorial before dispatch. The data-driven
    /// players look up their data by it, and GameTutorialEnd records it for Stage tutorials.
    /// </summary>
    private int _tutorialNumber;
    /// <summary>
    /// Set by GameTutorialEnd so CheckTutorial knows that the step just run finished the tutorial.
    /// CheckTutorial then skips the step increment and fires callback.
    /// </summary>
    private bool isEnd;
    /// <summary>
    /// One-shot listener. CheckTutorial calls it after a step ends the tutorial and then clears it.
    /// </summary>
    public Action callback;
    /// <summary>
    /// Which data-driven player handles numbers the switch does not name, and whether
    /// GameTutorialEnd records completion. It is reset to None when a tutorial ends.
    /// </summary>
    public TutorialType _tutorialType;
    /// <summary>
    /// True while a manual jewel stack is loaded. It is set by AddJewelData and
    /// PlayTutorialStageMain and cleared by GameTutorialEnd and by several closing steps.
    /// </summary>
    private bool _makeJewelManual;
    /// <summary>
    /// Nine FIFO queues of categories, one per column index 0 to 8. The array starts with null
    /// slots, so InitManualJewelStack must run before any push or read.
    /// </summary>
    private Queue<Category>[] _manualJewelStack;

    #region Tutorial
    /// <summary>
    /// Cells carrying a cake-arrow decoration. RemoveHighLightArrow walks this list to take the
    /// decorations off.
    /// </summary>
    private List<Vector2> _highLightArrowlList;
    /// <summary>
    /// Cells currently highlighted on the board. removeHighLightJewel switches each one off and
    /// empties the list.
    /// </summary>
    private List<Vector2> _highLightJewelList;
    /// <summary>
    /// Cells the player may pick while _pickCheck is true. CheckPickJewel tests against this list.
    /// </summary>
    private List<Vector2> _pickJewelList;
    /// <summary>
    /// When true, only cells in _pickJewelList can be picked; with an empty list, no cell can be
    /// picked.
    /// </summary>
    private bool _pickCheck;
    /// <summary>
    /// Extra action that GameTutorialEnd runs once through ExcuteExtandOperate and then clears.
    /// </summary>
    private Action extandOperate;
    /// <summary>
    /// Marker for StageInputEnable. -1 means board input was not touched during this tutorial. 1
    /// means it was, so GameTutorialEnd turns input back on.
    /// </summary>
    private int _stageInputEnable;
    #endregion
    /// <summary>
    /// Level-start step data from the MissionStart XML nodes, grouped per level.
    /// </summary>
    private List<LevelStartTutorialDatas> _TutorialLevelStartInfoList;
    /// <summary>
    /// 1-based step counter for the two data-driven players. It is separate from tutorialStep and
    /// reset to 1 by GameTutorialEnd.
    /// </summary>
    public int step;

    /// <summary>
    /// Set when a data-driven stage step shows a pick pair. On the next call, PlayTutorialStageMain
    /// only hides the panel through swapWait and clears this flag instead of advancing.
    /// </summary>
    public bool swapState;
    /// <summary>
    /// Y offset last given to the panel by a data-driven step. A later step calls ResetY only when
    /// its own Y differs from this value.
    /// </summary>
    public float offsetY;
    #endregion
    /// <summary>
    /// Unity creates MonoBehaviours itself, so this constructor only seeds fields. Both step values
    /// start at -1, so isOngoing is false, the type is None and the data step is 1. The nine-slot
    /// manual stack array starts empty; InitManualJewelStack creates its queues later.
    /// </summary>
    public TutorialControl()
    {
        _tutorialStepInfoLists = new List<TutorialStepInfos>();

        _tutorialHighJewels = new List<TutorialHighLightJewelInfo>();
        _tutorialJewelStacks = new List<TutorialJewelStackInfo>();
        _tutorialLists = new List<TutorialData>();

        _tutorialStep = -1;
        _tutorialNumber = -1;
        _tutorialType = TutorialType.None;

        _manualJewelStack = new Queue<Category>[9];

        _highLightArrowlList = new List<Vector2>();
        _highLightJewelList = new List<Vector2>();
        _pickJewelList = new List<Vector2>();
        _stageInputEnable = -1;

        _TutorialLevelStartInfoList = new List<LevelStartTutorialDatas>();
        step = 1;
    }

    /// <summary>
    /// Shows nothing. It clears pick checking and ends at once with an immediate panel hide, so a
    /// single CheckTutorial call completes this tutorial.
    /// </summary>
    private void PlayTutorial809()
    {
        Logger.Log("PlayTutorial809  step: " + tutorialStep);
        _pickCheck = false;

        GameObject gObj = null;
        GameObject btnObject = null;
        string PopupPath = "Top_Panel";
        GameTutorialEnd(true);
    }

    /// <summary>
    /// Branches on the parity of tutorialStep. On an even step it points at the first claim button
    /// of DayTaskPop if a daily reward can be received, and otherwise ends. Every odd step ends.
    /// </summary>
    private void PlayTutorial810()
    {
        Logger.Log("PlayTutorial810  step: " + tutorialStep);
        _pickCheck = false;

        // In C#, -1 % 2 is -1, so at the idle value -1 neither case runs. Step 0 shows the panel
        // or ends, and step 1 ends.
        switch (tutorialStep % 2)
        {
            case 0:
                if (PopupManager.instance.GetPopup<DayTaskPop>().IsRewardCanReceive())
                {
                    // Reuses a panel that is still set, so a repeated even step does not
                    // instantiate a second copy.
                    if (_tutorial0Control == null)
                    {
                        // Panel construction shared by most tutorials: load the prefab, clone it
                        // under the tutorial root's anchor at local z -50 with unit scale,
                        // initialise it and leave it inactive. The step then calls ShowTutorial
                        // with its Y offset.
                        GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                        gameObj = Instantiate(gameObj);
                        gameObj.name = "Tutorial_0_Control";
                        gameObj.transform.parent = Tutorial_Root.instance.anchor;
                        gameObj.transform.localPosition = new Vector3(0, 0, -50);
                        gameObj.transform.localScale = Vector3.one;
                        _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                        _tutorial0Control.InitTutorialControl();
                        _tutorial0Control.gameObject.SetActive(false);
                    }
                    TutorialManager.instance.TutorialMaskShow();
                    _tutorial0Control.ShowTutorial(-100);
                    _tutorial0Control.CancelShowSound();
                    _tutorial0Control.tutorialTouch = false;

                    _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                    // The button is fetched from the live popup on each even step, so the
                    // highlight and arrow follow whatever GetFirstGetButton returns at that
                    // moment.
                    GameObject dayButton = PopupManager.instance.GetPopup<DayTaskPop>().GetFirstGetButton();
                    TutorialManager.instance.HightLightOutsideObj(dayButton, 0);
                    _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_810_0");
                    _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(dayButton, false), new Vector2(0.05f, 0.23f), false);
                }
                else
                {
                    GameTutorialEnd(false, true);
                }
                break;

            case 1:
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Two steps. Step 0 builds a fresh panel at offset -520 that shows only the tt_811_0 text,
    /// with no highlight and the finger hidden. Step 1 ends the tutorial.
    /// </summary>
    private void PlayTutorial811()
    {
        Logger.Log("PlayTutorial811  step: " + tutorialStep);

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_811_0");
                break;

            case 1:
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Four steps across two screens. Step 0 points at the Heart object in the top panel. Step 1
    /// clears highlights and hides the mask and panel without ending. Step 2 shows the same panel
    /// again over the shop popup's Item_Button. Step 3 ends.
    /// </summary>
    private void PlayTutorial812()
    {
        Logger.Log("PlayTutorial812  step: " + tutorialStep);

        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_812_1");

                // GameObject.Find only returns active objects, and every segment of this path must
                // match the live hierarchy; otherwise it returns null.
                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel/Heart");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0.0f, -0.163f), true);
                break;

            case 1:
                // Step 1 hides without ending, so the panel object created in step 0 is still
                // stored and is shown again in step 2.
                TutorialManager.instance.CancelAllHighLight();
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;

            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-250);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_812_3");

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/ShopPopup/Popup/BlockPanel/Item_Button");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0, 0.163f), false);
                break;

            case 3:
                _tutorial0Control.ignoreLevelLimit = false;
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Same show, hide, show, end pattern as PlayTutorial812. Step 0 points at the ok button of
    /// LPCommonDialog and step 1 hides. Step 2 hides both lobby bottom panels and points at
    /// Message_Btn, and step 3 ends.
    /// </summary>
    private void PlayTutorial813()
    {
        Logger.Log("PlayTutorial813  step: " + tutorialStep);

        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_813_1");

                gObj = GameObject.Find("LPCommonDialog/Popup/ok_style/ok_button");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0.0f, -0.163f), true);
                break;

            case 1:
                TutorialManager.instance.CancelAllHighLight();
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;

            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-340);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                // The lobby bottom panels are hidden with Show(false) before Message_Btn is
                // highlighted.
                NewLobbyBottomPanel.instance.Show(false);
                NewLeftBottomPanel.instance.Show(false);

                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_813_2");

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel/hPanel/h/Message_Btn");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0, 0.2f), false);
                break;

            case 3:
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Two steps. Step 0 highlights the lobby ActivityButton, with the arrow offset downward and
    /// the last SetArrowObj argument set to true. Step 1 ends.
    /// </summary>
    private void PlayTutorial817()
    {
        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-165);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out817_1");

                gObj = GameObject.Find("UI_HLobby/UIControl/Anchor/Event/Anchor/right/ActivityButton");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0.0f, -0.2f), true);
                break;

            case 1:
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Partner popup walkthrough in four steps. Step 0 builds the panel, sets ignoreLevelLimit,
    /// moves the skip button and highlights tuijian_button. Steps 1 and 2 change the text and
    /// highlight to tianjia_button and then request_uncheck. Step 3 clears ignoreLevelLimit and
    /// ends. Only step 0 creates a panel, so steps 1 and 2 need it to still be set.
    /// </summary>
    private void PlayTutorial818()
    {
        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-265);
                _tutorial0Control.CancelShowSound();
                // ignoreLevelLimit on the panel stays true through steps 1 and 2 and is cleared in
                // step 3, before GameTutorialEnd runs.
                _tutorial0Control.ignoreLevelLimit = true;
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out818_1");
                // Moves the skip button. GameTutorialEnd sets this same position again before
                // hiding the panel.
                _tutorial0Control.SetSkipButtonPos(new Vector3(293, 628, 0));

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/PartnerPopup/Popup/lstContainer/tuijian_button");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                break;

            case 1:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out818_2");

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/PartnerPopup/Popup/lstContainer/tianjia_button");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                // Invoke looks up the method by its string name, so renaming
                // ChangeTurorialTouchToTrue silently disables this. It sets tutorialTouch to true
                // again 0.02 seconds after the current step.
                Invoke("ChangeTurorialTouchToTrue", 0.02f);
                break;

            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out818_3");

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/PartnerPopup/Popup/otherContainer/reqBtn/request_uncheck");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                Invoke("ChangeTurorialTouchToTrue", 0.02f);
                break;

            case 3:
                _tutorial0Control.ignoreLevelLimit = false;
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Chapter popup walkthrough with the same shape as PlayTutorial818. Step 0 is text only. Steps
    /// 1 and 2 highlight the Help and Keys buttons with the same delayed tutorialTouch reset. Step
    /// 3 clears ignoreLevelLimit and ends.
    /// </summary>
    private void PlayTutorial819()
    {
        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-250);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.ignoreLevelLimit = true;
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out819_1");
                break;

            case 1:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out819_2");

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/ChapterPopup/Popup/Anchor For Button/Button For Help");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                Invoke("ChangeTurorialTouchToTrue", 0.02f);
                break;

            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out819_3");

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/ChapterPopup/Popup/Anchor For Button/Button For Keys");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                Invoke("ChangeTurorialTouchToTrue", 0.02f);
                break;

            case 3:
                _tutorial0Control.ignoreLevelLimit = false;
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Two steps: a text-only panel at offset -265 with tutorialTouch true, then an end that first
    /// clears ignoreLevelLimit.
    /// </summary>
    private void PlayTutorial820()
    {
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-265);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out820_1");
                break;

            case 1:
                _tutorial0Control.ignoreLevelLimit = false;
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Daily task walkthrough in three steps. Step 0 highlights the task list with the finger
    /// hidden. Step 1 moves the panel to -250 and highlights ActiveRewardBord. Step 2 clears both
    /// panel flags and ends.
    /// </summary>
    private void PlayTutorial821()
    {
        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-565);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control.ignoreLevelLimit = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out821_1");

                // The skip button is moved after the highlight, unlike in PlayTutorial818; it ends
                // up in the same position.
                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/DayTaskPop/Popup/day/MessageBox/draggablePanel");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control.SetSkipButtonPos(new Vector3(293, 628, 0));
                break;

            case 1:
                TutorialManager.instance.TutorialMaskShow();
                // ResetY repositions the existing panel; ShowTutorial is not called again in this
                // step.
                _tutorial0Control.ResetY(-250);
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out821_2");

                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/DayTaskPop/Popup/day/ActiveRewardBord");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                Invoke("ChangeTurorialTouchToTrue", 0.02f);
                break;

            case 2:
                _tutorial0Control.ignoreLevelLimit = false;
                _tutorial0Control.tutorialTouch = false;
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Two steps: a text-only panel at offset -315, then the end.
    /// </summary>
    private void PlayTutorial822()
    {
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-315);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_out822_1");
                break;

            case 1:
                _tutorial0Control.ignoreLevelLimit = false;
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Board tutorial 45 in four steps. Step 0 hides the description and small base, turns pick
    /// checking on and loads setup "45_1". Step 1 hides the mask and panel while pick checking
    /// stays on. Step 2 blocks board input and points at the mission anchor. Step 3 hides and ends,
    /// which also re-enables board input.
    /// </summary>
    private void PlayTutoria45()
    {
        GameObject gObj;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = false;

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                // With the description and small base hidden, this step shows only the mask, the
                // panel frame and whatever setup "45_1" adds.
                _tutorial0Control._tutorialDesc.gameObject.SetActive(false);
                _tutorial0Control._smallBase.gameObject.SetActive(false);
                // With _pickCheck on, CheckPickJewel accepts only the pair that "45_1" supplies.
                // If that setup has no complete pair, no jewel can be picked.
                _pickCheck = true;
                AddJewelData("45_1");
                break;

            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;

            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._tutorialDesc.gameObject.SetActive(false);
                _tutorial0Control._smallBase.gameObject.SetActive(false);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                // Writing StageInputEnable also sets the _stageInputEnable marker, which is how
                // GameTutorialEnd knows to turn input back on.
                StageInputEnable = false;

                // An in-game object, highlighted with HighLight rather than HightLightOutsideObj,
                // with its arrow position taken from TransPos(gObj, true).
                gObj = GameObject.Find("Game/GameUIControl/Bg_2/Biscuit/Anchor For Mission");
                TutorialManager.instance.HighLight(gObj);
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, true), new Vector2(0, 0.17f), false);
                break;

            case 3:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                GameTutorialEnd(false, true);
                break;
        }
    }

    /// <summary>
    /// Drops the static board and panel references and empties the arrow, highlight and pick lists.
    /// </summary>
    private void Destroy()
    {
        _stage = null;
        _tutorial0Control = null;
        _highLightArrowlList.Clear();
        removeHighLightJewel();
        _pickJewelList.Clear();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Stores the board in the static field that every instance uses. It must be called before any
    /// board-based step, highlight helper or GetManualCategory fallback.
    /// </summary>
    public static void NewStage(Stage s)
    {
        _stage = s;
    }

    public int tutorialStep
    {
        get
        {
            return _tutorialStep;
        }
        set
        {
            _tutorialStep = value;
        }
    }

    public int tutorialNumber
    {
        get
        {
            return _tutorialNumber;
        }
        set
        {
            _tutorialNumber = value;
        }
    }

    /// <summary>
    /// True from the moment the step index leaves -1 until GameTutorialEnd sets it back.
    /// </summary>
    public bool isOngoing
    {
        get
        {
            return tutorialStep != -1;
        }
    }

    /// <summary>
    /// Runs one step of tutorial tutorialNumber and then advances. A -1 number with a type at most
    /// triggers equipment use. A Stage tutorial already learned is skipped. Otherwise the root is
    /// shown, highlights are cleared, the number and type are stored and the level gate is applied.
    /// The step methods read tutorialStep, or step for the data-driven ones, before it is
    /// incremented here. Example for 812 starting at step 0: call 1 runs case 0 and leaves step 1,
    /// calls 2 and 3 leave 2 and 3, and call 4 ends, so the step stays at -1.
    /// </summary>
    public void CheckTutorial(int tutorialNumber, bool ignoreLevelLimit = false, TutorialType type = TutorialType.None)
    {
        // A -1 number with an explicit type means there is no tutorial for this context. Only
        // equipment use runs, and neither the step nor the stored type changes.
        if (tutorialNumber == -1 && type != TutorialType.None)
        {
            if (StageControl.instance != null)
            {
                StageControl.instance.useEquipment();
            }
            tutorialCheck = false;
            return;
        }

        // Stage tutorials that TutorialManager already records as learned are skipped. The stage's
        // tutorial index is cleared and equipment is used, as GameTutorialEnd would do.
        if (type == TutorialType.Stage && TutorialManager.instance.IsStudyed((TutorialManager.TutorialStep)tutorialNumber))
        {
            tutorialCheck = false;
            StageControl.instance.tutorialIndex = -1;
            StageControl.instance.useEquipment();
            return;
        }

        // The root is switched on before any step builds its panel under
        // Tutorial_Root.instance.anchor. GameTutorialEnd switches it off again.
        Tutorial_Root.instance.gameObject.SetActive(true);
        TutorialManager.instance.CancelAllHighLight();

        bool callNext = true;

        _tutorialNumber = tutorialNumber;
        // Reset so that only a GameTutorialEnd during this call can set it.
        isEnd = false;
        int clickedLevel = LPCommon.instance.clickedLevel;
        int lastLevel = LPCommon.instance.lastLevel;

        // Passing None keeps the type from an earlier call, so follow-up calls for a data-driven
        // tutorial can leave it out.
        if (type != TutorialType.None)
        {
            _tutorialType = type;
        }

        // The bool conversion of a UnityEngine.Object is false for a missing or destroyed object,
        // so this skips the call when no GameUIControl exists. GameTutorialEnd re-enables the
        // record/pause button.
        if ((bool)GameUIControl.instance)
        {
            GameUIControl.instance.DisableRecordPauseButton();
        }

        // Level gate: steps play only when lastLevel is at most clickedLevel, or when the caller
        // passes ignoreLevelLimit. Example: lastLevel 5 with clickedLevel 3 fails the gate and
        // ends at once, while lastLevel 3 with clickedLevel 3 passes.
        if ((lastLevel <= clickedLevel) || ignoreLevelLimit)
        {
            // Loads the XML on the first call, and again on any call while no Stage step data
            // exists.
            if (_tutorialStepInfoLists.Count == 0)
            {
                LoadTutorialData();
            }

            switch (tutorialNumber)
            {
                case 800:
                    PlayTutorial800();
                    break;
                case 801:
                    PlayTutorial801();
                    break;
                case 802:
                    PlayTutorial802();
                    break;
                case 803:
                    PlayTutorial803();
                    break;
                case 804:
                    PlayTutorial804();
                    break;
                case 805:
                    PlayTutorial805();
                    break;
                // Tutorial 807 plays only while the network is reachable. When it is not, no step
                // runs, but the increment below still advances the step because nothing ended the
                // tutorial.
                case 807:
                    if (NetworkProxy.isNetWorkReachable())
                    {
                        PlayTutorial807();
                    }
                    break;
                case 808:
                    PlayTutorial808();
                    break;
                case 809:
                    PlayTutorial809();
                    break;
                case 810:
                    PlayTutorial810();
                    break;
                case 811:
                    PlayTutorial811();
                    break;
                case 812:
                    PlayTutorial812();
                    break;
                case 813:
                    PlayTutorial813();
                    break;
                case 817:
                    PlayTutorial817();
                    break;
                case 818:
                    PlayTutorial818();
                    break;
                case 819:
                    PlayTutorial819();
                    break;
                case 820:
                    PlayTutorial820();
                    break;
                case 821:
                    PlayTutorial821();
                    break;
                case 822:
                    PlayTutorial822();
                    break;
                // Any other number goes to the data-driven player chosen by the stored type. With
                // None or OutSide nothing runs here, and the step still increments.
                default:
                    if (_tutorialType == TutorialType.Stage)
                    {
                        PlayTutorialStageMain();
                    }
                    else if (_tutorialType == TutorialType.LevelStart)
                    {
                        PlayTutorialLevelStartMain();
                    }
                    break;
            }

        }
        else
        {
            // The level gate failed, so the tutorial ends at once with an immediate panel hide.
            GameTutorialEnd(true);
        }

        // If GameTutorialEnd ran during this call, isEnd is set and tutorialStep stays at -1. When
        // the step is still -1 at entry, the step switches match no case, and this increment only
        // brings the step to 0.
        if (callNext && !isEnd)
        {
            tutorialStep++;
        }
        tutorialCheck = false;
        // The callback runs once per finished tutorial and is then cleared, so a later tutorial
        // does not call it again.
        if (isEnd && callback != null)
        {
            callback();
            callback = null;
        }

        // Reports the step just shown. After an ending call the step is -1, so nothing is sent.
        // After step 0 of 812 the step is 1, and the event carries index812 and step1.
        if (tutorialNumber != -1 && tutorialStep > 0)
        {
            NewbieDotController.Send("tur", "show", "index" + tutorialNumber, "step" + tutorialStep);
        }
    }

    /// <summary>
    /// 쿠키 손으로 제작함.
    /// </summary>
    public bool makeJewelManual
    {
        // Read-only view of _makeJewelManual. While it is true, callers can take queued categories
        // column by column through GetManualCategory.
        get
        {
            return _makeJewelManual;
        }
    }

    /// <summary>
    /// Creates any missing queue and empties all nine, so every column starts with nothing queued.
    /// It runs before a new stack is loaded and in GameTutorialEnd.
    /// </summary>
    public void InitManualJewelStack()
    {
        for (int i = 0; i < _manualJewelStack.Length; i++)
        {
            if (_manualJewelStack[i] == null)
            {
                _manualJewelStack[i] = new Queue<Category>();
            }
            _manualJewelStack[i].Clear();
        }
    }

    /// <summary>
    /// Appends to the queue of column baseholdX. The index must lie between 0 and 8, and the queues
    /// must already exist through InitManualJewelStack.
    /// </summary>
    private void PushManualJewelStack(Category category, int baseholdX)
    {
        _manualJewelStack[baseholdX].Enqueue(category);
    }

    /// <summary>
    /// Returns the next category queued for column baseholdX, in the order it was pushed. If that
    /// queue is empty, it logs a warning and picks a random category. Random.Range with int
    /// arguments excludes the upper bound, so with maxCategory 5 the result is 0 to 4. The fallback
    /// reads _stage, so NewStage must have run.
    /// </summary>
    public Category GetManualCategory(int baseholdX)
    {
        if (_manualJewelStack[baseholdX].Count > 0)
        {
            return _manualJewelStack[baseholdX].Dequeue();
        }
        else
        {
            Logger.LogWarning("have not jewel into stack[] X = " + baseholdX);
            return (Category)UnityEngine.Random.Range(0, _stage.controls.maxCategory);

        }
    }

    /// <summary>
    /// Decides whether a jewel may be picked. With pick checking off, every jewel is allowed. With
    /// it on, only a jewel whose x and y match an entry of _pickJewelList is allowed. Example: with
    /// the pick list (2,3) and (2,4), the jewel at x 2, y 4 is accepted and the one at x 3, y 4 is
    /// refused.
    /// </summary>
    public bool CheckPickJewel(Jewel jewel)
    {
        if (_pickCheck)
        {
            Vector2 v = new Vector2();
            v.x = jewel.x;
            v.y = jewel.y;

            if (_pickJewelList.Contains(v))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Records a cell as highlighted without changing the board; HighLightSelectJewel applies the
    /// visual later.
    /// </summary>
    private void AddHighLightJewel(int x, int y)
    {
        _highLightJewelList.Add(new Vector2(x, y));
    }

    /// <summary>
    /// Turns off the tutorial highlight on every recorded cell and empties the list.
    /// AddHighLightArrow also puts its cells in this list, so their highlight is cleared here while
    /// the arrow decoration stays until RemoveHighLightArrow.
    /// </summary>
    public void removeHighLightJewel()
    {
        foreach (Vector2 v in _highLightJewelList)
        {
            _stage.baseholds[(int)v.x][(int)v.y].TutorialHighLight(false);
        }
        _highLightJewelList.Clear();
    }

    /// <summary>
    /// Adds the cell to both the highlight and arrow lists and puts the cake arrow decoration on it
    /// at once. The highlight itself appears only when HighLightSelectJewel runs.
    /// </summary>
    private void AddHighLightArrow(int x, int y)
    {
        _highLightJewelList.Add(new Vector2(x, y));
        _highLightArrowlList.Add(new Vector2(x, y));
        _stage.baseholds[x][y].EquipCakeArrowDeco();
    }

    /// <summary>
    /// Removes the cake arrow decoration from each recorded cell and then empties the list.
    /// </summary>
    private void RemoveHighLightArrow()
    {
        for (int i = 0; i < _highLightArrowlList.Count; i++)
        {
            Vector2 v = _highLightArrowlList[i];
            _stage.baseholds[(int)v.x][(int)v.y].DestroyCakeArrowDeco();
        }
        _highLightArrowlList.Clear();
    }

    private void AddPickJewel(int x, int y)
    {
        _pickJewelList.Add(new Vector2(x, y));
    }

    /// <summary>
    /// Sets the tutorial highlight on or off for every cell in the given list without changing the
    /// list. PlayTutorial7 passes false to unlight its cells before loading the next setup.
    /// </summary>
    private void HighLightSelectJewel(List<Vector2> jewelList, bool highlighted = true)
    {
        for (int i = 0; i < jewelList.Count; i++)
        {
            Vector2 v = jewelList[i];
            BaseHold baseHold = _stage.baseholds[(int)v.x][(int)v.y];
            _stage.baseholds[(int)v.x][(int)v.y].TutorialHighLight(highlighted);
        }
    }

    /// <summary>
    /// Tears down the running tutorial and leaves the class ready for the next one. Order matters:
    /// Stage completion is recorded while _tutorialType still holds Stage, the board lists are
    /// cleared while _stage is set, and the step returns to -1 before isEnd is set. immediately
    /// chooses ImmediatelyHide over DestroyHidePopup for the panel. isUseEquipment lets the last
    /// block call useEquipment once the stage has no tutorial index left.
    /// </summary>
    public void GameTutorialEnd(bool immediately = false, bool isUseEquipment = true)
    {
        if ((bool)GameUIControl.instance)
        {
            GameUIControl.instance.background.isHighlightMission = false;
        }

        // Completion has to be recorded before the type is reset to None a few lines below,
        // because after the reset this check would be false.
        if (_tutorialType == TutorialType.Stage)
        {
            // The tutorial number is cast directly to TutorialManager.TutorialStep, so the enum
            // value recorded is the one equal to the number.
            TutorialManager.instance.AddTutorialStep((TutorialManager.TutorialStep)_tutorialNumber);
        }
        // The data-driven players start again from step 1, with no pending swap and no stored
        // panel offset.
        step = 1;
        swapState = false;
        offsetY = 0.0f;
        _tutorialType = TutorialType.None;
        removeHighLightJewel();
        RemoveHighLightArrow();

        // Every board cell loses its highlighted flag, not only the cells in the tutorial lists.
        if ((bool)_stage)
        {
            List<BaseHold> baseHolds = _stage.CollectBaseHold();
            foreach (BaseHold obj in baseHolds)
            {
                obj.highlighted = false;
            }
        }

        if ((bool)GameUIControl.instance)
        {
            GameUIControl.instance.background.SetAvatorState(AvatorState.Idle);
            GameUIControl.instance.EnableRecordPauseButton();
        }
        _pickCheck = false;
        _pickJewelList.Clear();
        removeHighLightJewel();
        // Manual spawning is switched off and all nine queues are emptied, so GetManualCategory
        // falls back to random categories.
        _makeJewelManual = false;
        InitManualJewelStack();

        if ((bool)_stage)
            _stage.controls.tutorialIndex = -1;

        // Back to the idle value, which makes isOngoing false.
        tutorialStep = -1;
        _highLightArrowlList.Clear();

        TutorialManager.instance.Clear();

        // The panel is hidden either at once or through DestroyHidePopup and then forgotten, so
        // the next tutorial instantiates its own panel.
        if ((bool)_tutorial0Control)
        {
            _tutorial0Control.SetSkipButtonPos(new Vector3(293, 628, 0));

            if (immediately)
            {
                _tutorial0Control.ImmediatelyHide();
            }
            else
            {
                _tutorial0Control.DestroyHidePopup();
            }

            _tutorial0Control = null;
        }

        // Tells CheckTutorial that this call ended the tutorial.
        isEnd = true;

        // Board input is re-enabled only if a step turned it off. The setter writes 1 into the
        // marker, so the marker must be reset to -1 after the assignment, not before it.
        if (_stageInputEnable != -1)
        {
            StageInputEnable = true;
            _stageInputEnable = -1;
        }
        // Any pending extra action runs here, after the tutorial state has been reset.
        ExcuteExtandOperate();

        // Equipment is used only when the stage has no tutorial index left and the caller allowed
        // it. PlayTutorial8 passes false when it hands over to the Outside_4 tutorial.
        if ((StageControl.instance != null) && StageControl.instance.tutorialIndex == -1 && isUseEquipment)
        {
            StageControl.instance.useEquipment();
        }

        // Switched off last; CheckTutorial switches it on again when the next tutorial starts.
        Tutorial_Root.instance.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs the stored extra action, if there is one, and clears it so it fires at most once.
    /// </summary>
    private void ExcuteExtandOperate()
    {
        if (extandOperate != null)
        {
            extandOperate();
        }

        extandOperate = null;
    }

    /// <summary>
    /// Write-only switch for the board's inputEnabled flag. Any write, true or false, sets
    /// _stageInputEnable to 1. The board is reached only when StageControl and its stage both
    /// exist.
    /// </summary>
    public bool StageInputEnable
    {
        set
        {
            _stageInputEnable = 1;

            if ((bool)StageControl.instance && (bool)StageControl.instance._stage)
            {
                StageControl.instance._stage.inputEnabled = value;
            }
        }
    }

    /// <summary>
    /// Parses one Stage node into a step. Every listed attribute must exist and hold an integer: a
    /// missing attribute makes the indexer return null so the .Value access throws, and int.Parse
    /// throws on any other text. FingerAnimState codes -1 to 6 map in order to None, UpToDown,
    /// DownToUp, LeftDown, LeftUp, RightUp, RightDown and Holding. Any other code leaves eState at
    /// the enum's default value.
    /// </summary>
    public TutorialStepInfo LoadStepInfo(XmlNode StageInfo)
    {
        TutorialStepInfo info = new TutorialStepInfo();

        // Step is the 1-based value that PlayTutorialStageMain compares with its step counter.
        info.iStep = int.Parse(StageInfo.Attributes["Step"].Value);
        info.strText = StageInfo.Attributes["Text"].Value;
        info.ePickJewel_1.x = int.Parse(StageInfo.Attributes["PickJewel_1_X"].Value);
        info.ePickJewel_1.y = int.Parse(StageInfo.Attributes["PickJewel_1_Y"].Value);
        info.ePickJewel_2.x = int.Parse(StageInfo.Attributes["PickJewel_2_X"].Value);
        info.ePickJewel_2.y = int.Parse(StageInfo.Attributes["PickJewel_2_Y"].Value);
        info.eFingerPos.x = int.Parse(StageInfo.Attributes["FingerPos_X"].Value);
        info.eFingerPos.y = int.Parse(StageInfo.Attributes["FingerPos_Y"].Value);

        switch ((int.Parse(StageInfo.Attributes["FingerAnimState"].Value)))
        {
            case -1: info.eState = FingerAnimState.None; break;
            case 0: info.eState = FingerAnimState.UpToDown; break;
            case 1: info.eState = FingerAnimState.DownToUp; break;
            case 2: info.eState = FingerAnimState.LeftDown; break;
            case 3: info.eState = FingerAnimState.LeftUp; break;
            case 4: info.eState = FingerAnimState.RightUp; break;
            case 5: info.eState = FingerAnimState.RightDown; break;
            case 6: info.eState = FingerAnimState.Holding; break;
        }

        info.iHighLightJewel_ID = int.Parse(StageInfo.Attributes["HighLightJewel_ID"].Value);
        info.iJewelStack_ID = int.Parse(StageInfo.Attributes["JewelStack_ID"].Value);
        info.TextPos.x = int.Parse(StageInfo.Attributes["TextPosX"].Value);
        info.TextPos.y = int.Parse(StageInfo.Attributes["TextPosY"].Value);

        return info;
    }

    /// <summary>
    /// Rebuilds the tutorial tables from the TutorialData XML: Stage nodes grouped by ID into step
    /// lists, numbered highlight sets and numbered jewel stacks. It then passes the same document
    /// to LoadLevelStartTutorialData. The lists are cleared first, so a reload replaces their
    /// contents instead of appending.
    /// </summary>
    public void LoadTutorialData()
    {
        // Loaded through LPDownload as a TextAsset. The asset has to be available when
        // CheckTutorial first needs step data, because its text is read directly.
        TextAsset textAsset = LPDownload.instance.Load(LPDownload.eResourceType.XML, "TutorialData") as TextAsset;
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.text);

        _tutorialStepInfoLists.Clear();
        _tutorialHighJewels.Clear();
        _tutorialJewelStacks.Clear();

        // Nodes that share an ID join one group in document order. Example: two Stage nodes with
        // ID 3 and Steps 1 and 2 become a single entry whose StepInfos holds step 1 and then step
        // 2.
        XmlNodeList StageNodeList = xmlDoc.SelectNodes("/TutorialData/Stages/Stage");
        if (StageNodeList != null)
        {
            foreach (XmlNode StageInfo in StageNodeList)
            {
                // ID is the tutorial number that PlayTutorialStageMain matches against.
                int iStageID = int.Parse(StageInfo.Attributes["ID"].Value);

                bool check = false;
                // The loop variable is a copy of the struct, but StepInfos refers to the same
                // List, so Add on the copy grows the stored group.
                foreach (TutorialStepInfos list in _tutorialStepInfoLists)
                {
                    if (list.iStageID == iStageID)
                    {
                        list.StepInfos.Add(LoadStepInfo(StageInfo));
                        check = true;
                        break;
                    }
                }

                // The first node with a new ID starts a group with its own List.
                if (!check)
                {
                    TutorialStepInfos StageList = new TutorialStepInfos();
                    StageList.iStageID = iStageID;
                    StageList.StepInfos = new List<TutorialStepInfo>();
                    StageList.StepInfos.Clear();
                    StageList.StepInfos.Add(LoadStepInfo(StageInfo));

                    _tutorialStepInfoLists.Add(StageList);
                }
            }
        }

        XmlNodeList HighLightJewelNodeList = xmlDoc.SelectNodes("/TutorialData/HighLightJewels/HighLightJewel");
        if (HighLightJewelNodeList != null)
        {
            foreach (XmlNode HighLightJewelInfo in HighLightJewelNodeList)
            {
                TutorialHighLightJewelInfo hightInfo = new TutorialHighLightJewelInfo();

                hightInfo.iID = int.Parse(HighLightJewelInfo.Attributes["ID"].Value);
                hightInfo.HighLightJewels = new List<TutorialPos>();
                hightInfo.HighLightJewels.Clear();

                // The pairs HighLightJewel_1_X and _1_Y, then _2_X and _2_Y, and so on are read
                // until a pair is missing or empty, up to 998 pairs. Example: attributes for 1 and
                // 2 only give two positions, because the lookup for 3 returns null and ends the
                // loop.
                for (int i = 1; i < 999; i++)
                {
                    string strX = "HighLightJewel_" + i + "_X";
                    string strY = "HighLightJewel_" + i + "_Y";

                    // A missing attribute or an empty value ends the list for this node.
                    if (HighLightJewelInfo.Attributes[strX] == null || HighLightJewelInfo.Attributes[strY] == null)
                        break;
                    if (HighLightJewelInfo.Attributes[strX].Value == string.Empty || HighLightJewelInfo.Attributes[strY].Value == string.Empty)
                        break;

                    TutorialPos pos;

                    pos.x = int.Parse(HighLightJewelInfo.Attributes[strX].Value);
                    pos.y = int.Parse(HighLightJewelInfo.Attributes[strY].Value);
                    hightInfo.HighLightJewels.Add(pos);
                    _tutorialHighJewels.Add(hightInfo);
                }
            }
        }

        XmlNodeList JewelStackNodeList = xmlDoc.SelectNodes("/TutorialData/JewelStacks/JewelStack");
        if (JewelStackNodeList != null)
        {
            foreach (XmlNode JewelStackInfo in JewelStackNodeList)
            {
                TutorialJewelStackInfo JewelStackInfo_ = new TutorialJewelStackInfo();

                JewelStackInfo_.iID = int.Parse(JewelStackInfo.Attributes["ID"].Value);
                JewelStackInfo_.JewelStacks = new List<JewelStack>();
                JewelStackInfo_.JewelStacks.Clear();

                // Uses the same numbering for JewelStackColor_i and JewelStackPos_i. The Pos value
                // is the column index later passed to PushManualJewelStack.
                for (int i = 1; i < 999; i++)
                {
                    string strX = "JewelStackColor_" + i;
                    string strY = "JewelStackPos_" + i;

                    if (JewelStackInfo.Attributes[strX] == null || JewelStackInfo.Attributes[strY] == null)
                        break;
                    if (JewelStackInfo.Attributes[strX].Value == string.Empty || JewelStackInfo.Attributes[strY].Value == string.Empty)
                        break;

                    JewelStack jewelStack;
                    jewelStack.pos = int.Parse(JewelStackInfo.Attributes[strY].Value);
                    // Yellow is kept when the color name matches none of the cases below. The
                    // string match is case-sensitive.
                    jewelStack.eColor = Category.Yellow;

                    switch (JewelStackInfo.Attributes[strX].Value)
                    {
                        case "Yellow": jewelStack.eColor = Category.Yellow; break;
                        case "Brown": jewelStack.eColor = Category.Brown; break;
                        case "Green": jewelStack.eColor = Category.Green; break;
                        case "Blue": jewelStack.eColor = Category.Blue; break;
                        case "White": jewelStack.eColor = Category.White; break;
                        case "Pink": jewelStack.eColor = Category.Pink; break;
                        case "Red": jewelStack.eColor = Category.Red; break;
                    }

                    JewelStackInfo_.JewelStacks.Add(jewelStack);
                }
                // Each node's list is added once after its loop, even if it is empty.
                _tutorialJewelStacks.Add(JewelStackInfo_);
            }
        }
        // Level-start data comes from the same document, so it is reloaded whenever the stage data
        // is.
        LoadLevelStartTutorialData(xmlDoc);
    }

    /// <summary>
    /// Parses one MissionStart node. The two flags count as true only for the exact text "1", so
    /// "true" and "0" both read as false. Step and PosY must be integers, and every attribute must
    /// be present.
    /// </summary>
    private LevelStartTutorialData LoadLevelStartData(XmlNode LevelStartInfo)
    {
        LevelStartTutorialData info = new LevelStartTutorialData();
        info.iStep = int.Parse(LevelStartInfo.Attributes["Step"].Value);
        info.strText = LevelStartInfo.Attributes["Text"].Value;
        info.isButton = (LevelStartInfo.Attributes["isButton"].Value == "1") ? true : false;
        info.isButtonJump = (LevelStartInfo.Attributes["ButtonEnable"].Value == "1") ? true : false;
        info.strButtonPath = LevelStartInfo.Attributes["path"].Value;
        info.iPosY = int.Parse(LevelStartInfo.Attributes["PosY"].Value);
        return info;
    }

    /// <summary>
    /// Groups MissionStart nodes by ID into per-level step lists. As with the Stage grouping, the
    /// copied struct shares its List, so Add reaches the stored entry. The list is cleared first.
    /// </summary>
    private void LoadLevelStartTutorialData(XmlDocument doc)
    {
        _TutorialLevelStartInfoList.Clear();

        XmlNodeList StageNodeList = doc.SelectNodes("/TutorialData/MissionStarts/MissionStart");
        if (StageNodeList != null)
        {
            foreach (XmlNode StageInfo in StageNodeList)
            {
                // ID here is the level number that PlayTutorialLevelStartMain matches against
                // tutorialNumber.
                int iStageID = int.Parse(StageInfo.Attributes["ID"].Value);

                bool check = false;
                foreach (LevelStartTutorialDatas list in _TutorialLevelStartInfoList)
                {
                    if (list.iLevel == iStageID)
                    {
                        list.dataList.Add(LoadLevelStartData(StageInfo));
                        check = true;
                        break;
                    }
                }

                if (!check)
                {
                    LevelStartTutorialDatas StageList = new LevelStartTutorialDatas();
                    StageList.iLevel = iStageID;
                    StageList.dataList = new List<LevelStartTutorialData>();
                    StageList.dataList.Clear();
                    StageList.dataList.Add(LoadLevelStartData(StageInfo));

                    _TutorialLevelStartInfoList.Add(StageList);
                }
            }
        }
    }

    /// <summary>
    /// Applies the scripted setup whose stageID matches: the pick pair, highlights, finger
    /// animation and manual jewel stack. There is no break, so if several entries share the ID each
    /// one is applied in turn and the later ones win. With no match nothing changes, not even the
    /// pick list. The finger part uses _tutorial0Control, so the panel must already exist, and both
    /// lists in the entry must be non-null.
    /// </summary>
    public void AddJewelData(string stageID)
    {
        foreach (TutorialData data in _tutorialLists)
        {
            if (data.stageID == stageID)
            {
                _pickJewelList.Clear();
                // The pair is used only when all four coordinates differ from -1. Otherwise the
                // pick list stays empty, and with _pickCheck on, no jewel can be picked.
                if (data.PickJewel_1.x != -1 && data.PickJewel_1.y != -1 && data.PickJewel_2.x != -1 && data.PickJewel_2.y != -1)
                {
                    AddPickJewel(data.PickJewel_1.x, data.PickJewel_1.y);
                    AddPickJewel(data.PickJewel_2.x, data.PickJewel_2.y);
                }

                // Old highlights are switched off before the new set is built, so cells from the
                // previous step do not stay lit.
                removeHighLightJewel();

                if (_pickJewelList.Count > 0)
                {
                    // Pick cells are highlighted along with any extra cells the entry lists.
                    _highLightJewelList.AddRange(_pickJewelList);
                }

                if (data.HighLightJewels.Count > 0)
                {
                    foreach (TutorialPos pos in data.HighLightJewels)
                    {
                        AddHighLightJewel(pos.x, pos.y);
                    }
                }
                // Applies the highlight to every recorded cell, including the pick cells.
                HighLightSelectJewel(_highLightJewelList);

                // The finger is only moved and animated here and never hidden, so steps that need
                // no finger hide _arrowFinger themselves.
                if (data.state != FingerAnimState.None)
                {
                    _tutorial0Control._arrowFinger.transform.localPosition = new Vector3(data.FingerPos.x, data.FingerPos.y, 0);
                    _tutorial0Control.PlayFingerAnim(data.state);
                }

                // A non-empty stack switches manual spawning on and refills every queue. An empty
                // stack leaves the current manual state unchanged.
                if (data.JewelStacks.Count > 0)
                {
                    _makeJewelManual = true;
                    InitManualJewelStack();
                    foreach (JewelStack j in data.JewelStacks)
                    {
                        // Each entry appends one category to its column's queue, so listing the
                        // same pos twice queues two jewels for that column. Example: Red at 2 and
                        // then Blue at 2 make GetManualCategory(2) return Red first and then Blue.
                        PushManualJewelStack(j.eColor, j.pos);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Target of the delayed Invoke calls. It needs _tutorial0Control to still be set when it
    /// fires.
    /// </summary>
    public void ChangeTurorialTouchToTrue()
    {
        _tutorial0Control.tutorialTouch = true;
    }

    /// <summary>
    /// Hides the mask and panel without ending the tutorial. PlayTutorialStageMain calls it on the
    /// call after a step that set up a swap.
    /// </summary>
    public void swapWait()
    {
        TutorialManager.instance.TutorialMaskHide();
        _tutorial0Control.HideTutorial(true);
    }

    /// <summary>
    /// First board tutorial, in six steps. Setups "0_1" and "0_2" are each shown and then hidden.
    /// Step 4 shows closing text with picking unrestricted, and step 5 ends. Steps 1, 3 and 5
    /// report progress through GrowthyController, and steps 0 and 5 record platform breakpoints.
    /// </summary>
    private void PlayTutorial0()
    {
        Logger.Log("PlayTutorial0  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Tutorial_First_Checkpoint_Start");
                _pickCheck = true;
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);
                _pickCheck = true;
                // Setup "0_1" supplies the first pick pair, highlights, finger and any queued
                // jewels.
                AddJewelData("0_1");
                // TutorialOne goes to the front of the stage's event list and removes itself on
                // its first Process call.
                _stage.AddFirst(new TutorialOne(_stage));

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_0_2");
                break;
            case 1:
                GrowthyController.TrackPlayStageTutorial(1, 1);
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                // Pick checking is switched on again before "0_2" is loaded. AddJewelData replaces
                // the pick list only if that setup exists.
                _pickCheck = true;
                AddJewelData("0_2");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_0_3");
                break;
            case 3:
                GrowthyController.TrackPlayStageTutorial(1, 2);
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 4:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                // Pick checking is off for the closing text, so any jewel can be moved.
                _pickCheck = false;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_0_5");
                _tutorial0Control.tutorialTouch = true;
                break;
            case 5:
                GrowthyController.TrackPlayStageTutorial(1, 3);
                TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Tutorial_First_Checkpoint_Close");
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Four steps: setup "1_1" on a new panel, a hide, a closing text step that switches manual
    /// spawning off, and the end.
    /// </summary>
    private void PlayTutorial1()
    {
        Logger.Log("PlayTutorial1  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _pickCheck = true;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _pickCheck = true;
                AddJewelData("1_1");
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_1_3");
                break;
            case 1:
                GrowthyController.TrackPlayStageTutorial(2, 1);
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                // Manual spawning is switched off here, so makeJewelManual already reads false
                // before the tutorial ends.
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_1_4");

                break;
            case 3:
                GrowthyController.TrackPlayStageTutorial(2, 2);
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Four steps: setup "10_1", a hide, a closing text that switches manual spawning off, and the
    /// end.
    /// </summary>
    private void PlayTutorial10()
    {
        Logger.Log("PlayTutorial10 step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("10_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_10_2");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_10_4");
                break;
            case 3:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Six steps: setups "11_1" and "11_2" are each shown and then hidden, followed by a closing
    /// text that switches manual spawning off and the end.
    /// </summary>
    private void PlayTutorial11()
    {
        Logger.Log("PlayTutorial11 step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;

                AddJewelData("11_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_11_2");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("11_2");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_11_3");
                break;
            case 3:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 4:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_11_4");
                break;
            case 5:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Ten steps. Steps 0 and 1 show text only, with picking restricted to an empty list. Steps 2
    /// to 7 load "12_1", "12_2" and "12_3", each followed by a hide. Step 8 shows the closing text
    /// and step 9 ends.
    /// </summary>
    private void PlayTutorial12()
    {
        Logger.Log("PlayTutorial12 step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _pickCheck = true;
                // Clearing the pick list while _pickCheck is on blocks every pick while the text
                // is read.
                _pickJewelList.Clear();
                removeHighLightJewel();
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_12_1");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_12_2");
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                // No text is set in this step, so the description still holds tt_12_2 from step 1.
                _tutorial0Control.HideBase();
                _pickCheck = true;
                AddJewelData("12_1");
                break;
            case 3:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 4:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("12_2");
                break;
            case 5:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 6:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("12_3");
                break;
            case 7:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 8:
                TutorialManager.instance.TutorialMaskShow();
                // _smallBase is switched on again before the closing text is shown.
                _tutorial0Control._smallBase.gameObject.SetActive(true);
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_12_3");
                break;
            case 9:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Four steps: setup "13_1" with the finger hidden, a hide, a closing text, and the end.
    /// </summary>
    private void PlayTutorial13()
    {
        Logger.Log("PlayTutorial13 step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("13_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_13_2");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_13_3");
                break;
            case 3:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Five steps. Setups "14_1" and "14_2" are shown back to back without a hide between them.
    /// Then come a hide, setup "14_3" with the closing text, and the end.
    /// </summary>
    private void PlayTutorial14()
    {
        Logger.Log("PlayTutorial14 step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _pickCheck = true;
                AddJewelData("14_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_14_1");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("14_2");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_14_2");
                break;
            case 2:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 3:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                // Step 3 loads "14_3" without setting _pickCheck itself, so it keeps the value
                // earlier steps left.
                AddJewelData("14_3");
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_14_3");
                break;
            case 4:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Ends on the first call without showing anything.
    /// </summary>
    private void PlayTutorial15()
    {
        Logger.Log("PlayTutorial15 step: " + tutorialStep);
        GameTutorialEnd();
    }

    /// <summary>
    /// Ends on the first call without showing anything.
    /// </summary>
    private void PlayTutorial2()
    {
        Logger.Log("PlayTutorial2  step: " + tutorialStep);
        GameTutorialEnd();
    }



    /// <summary>
    /// Five steps with the same shape as PlayTutorial14, using "20_1" and "20_2" back to back. Step
    /// 0 also sets the mission highlight flag on the background.
    /// </summary>
    private void PlayTutorial20()
    {
        Logger.Log("PlayTutorial20 step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _pickCheck = true;
                AddJewelData("20_1");
                // GameTutorialEnd sets this flag back to false.
                GameUIControl.instance.background.isHighlightMission = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_20_1");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("20_2");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_20_2");
                break;
            case 2:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 3:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_20_3");
                break;
            case 4:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Two steps: setup "21_1" with its text at offset -320, then the end.
    /// </summary>
    private void PlayTutorial21()
    {
        Logger.Log("PlayTutorial21 step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-320);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _pickCheck = true;
                AddJewelData("21_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_21_1");
                break;
            case 1:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Five steps: setup "3_1", a hide, setup "3_3", a hide, and the end. There is no closing text
    /// step.
    /// </summary>
    private void PlayTutorial3()
    {
        Logger.Log("PlayTutorial3  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = false;
                _pickCheck = true;
                AddJewelData("3_1");

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_3_1");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("3_3");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_3_3");
                break;
            case 3:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 4:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Six steps. Setups "4_1" and "4_2" are each followed by a hide. Then comes a closing text
    /// during which the empty pick list blocks every move, and the end.
    /// </summary>
    private void PlayTutorial4()
    {
        Logger.Log("PlayTutorial4  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                _pickCheck = true;
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _pickCheck = true;
                AddJewelData("4_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_4_2");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("4_2");      //4_2
                _tutorial0Control.tutorialTouch = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_4_3");
                break;
            case 3:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 4:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                // The pick list is emptied while _pickCheck stays on, so no jewel can be picked
                // during the closing text.
                _pickJewelList.Clear();
                removeHighLightJewel();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_4_4");
                break;
            case 5:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Six steps with the same shape as PlayTutorial4, using setups "5_1" and "5_3".
    /// </summary>
    private void PlayTutorial5()
    {
        Logger.Log("PlayTutorial5  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _pickCheck = true;
                AddJewelData("5_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_5_1");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("5_3");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_5_3");
                break;
            case 3:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 4:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                _pickJewelList.Clear();
                removeHighLightJewel();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_5_4");
                break;
            case 5:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Four steps: setup "6_1", a hide, setup "6_2" with the closing text and manual spawning off,
    /// and the end.
    /// </summary>
    private void PlayTutorial6()
    {
        Logger.Log("PlayTutorial6  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = false;
                _pickCheck = true;
                AddJewelData("6_1");

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_6_1");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                AddJewelData("6_2");
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                // The flag is cleared after AddJewelData runs, so a stack loaded by "6_2" does not
                // leave manual spawning on.
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_6_2");
                break;
            case 3:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Five steps. Step 0 loads "7_1" and then empties its pick list and highlights, leaving only
    /// the finger and text. Step 1 unlights the recorded cells and loads "7_2". Step 2 hides. Step
    /// 3 loads "7_3" with the closing text and switches manual spawning off. Step 4 ends.
    /// </summary>
    private void PlayTutorial7()
    {
        Logger.Log("PlayTutorial7  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                AddJewelData("7_1");
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _pickCheck = true;
                _pickJewelList.Clear();
                removeHighLightJewel();
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_7_1");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                HighLightSelectJewel(_highLightJewelList, false);
                AddJewelData("7_2");      //7_2
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_7_2");
                break;
            case 2:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 3:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                AddJewelData("7_3");
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_7_3");
                break;
            case 4:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Hammer item tutorial. With no hammers left it ends without equipment use and starts the
    /// Outside_4 tutorial instead. Otherwise step 0 ends at once with an immediate hide, and step 1
    /// shows a text-only panel with manual spawning off.
    /// </summary>
    private void PlayTutorial8()
    {
        Logger.Log("PlayTutorial8  step: " + tutorialStep);
        // Checked on every call before the step switch, so running out of hammers ends the
        // tutorial at whatever step it has reached.
        if (LPCommon.instance._dicInventory[CommonRewardType.CRT_HAMMER].nRemainCount <= 0)
        {
            GameTutorialEnd(false, false);
            // Starts the next tutorial right after ending this one. Passing false for
            // isUseEquipment keeps GameTutorialEnd from using equipment first.
            TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_4, false, TutorialType.None);
            return;
        }

        switch (tutorialStep)
        {
            case 1:
                _pickCheck = true;
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_8_1");
                break;
            case 0:
                GameTutorialEnd(true);
                break;
        }
    }

    /// <summary>
    /// Stage-select and start-popup walkthrough in four steps. Step 0 hides the popup background
    /// panel and points at item 1 of the first horizontal stage page. Step 1 cancels that highlight
    /// and hides. Step 2 highlights three parts of LevelStartPopup and points at its play button.
    /// Step 3 ends with an immediate hide.
    /// </summary>
    private void PlayTutorial800()
    {
        Logger.Log("PlayTutorial800  step: " + tutorialStep);
        _pickCheck = false;

        GameObject gObj = null;
        GameObject btnObject = null;
        string PopupPath = "LevelStartPopup";
        GameObject[] NoButtonObjects = null;

        switch (tutorialStep)
        {
            case 0:

                PopupManager.instance.bgPanel.gameObject.SetActive(false);
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                // The cast assumes the first entry of the stage scroll list is a HorizontalStage;
                // GetItemAt(1) then picks its item 1.
                btnObject = (HorizontalStageController.instance._scroll.mList[0] as HorizontalStage).GetItemAt(1).gameObject;
                TutorialManager.instance.HightLightOutsideObj(btnObject, 0);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage1_1");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(btnObject, false), new Vector2(0f, 0.326f), false);
                break;
            case 1:
                // The button is looked up again because locals do not survive between calls; each
                // step runs in its own CheckTutorial call.
                btnObject = (HorizontalStageController.instance._scroll.mList[0] as HorizontalStage).GetItemAt(1).gameObject;
                TutorialManager.instance.CancelHighLight(btnObject);
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;

            case 2:
                _tutorial0Control.tutorialTouch = false;
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                // The popup root is found by full path. Its children are then found with
                // Transform.Find, which, unlike GameObject.Find, also returns inactive children.
                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/" + PopupPath);
                btnObject = gObj.transform.Find("Popup/prot/play_button").gameObject;
                // The array overload highlights the background, the condition panel and the play
                // button together.
                NoButtonObjects = new GameObject[3];
                NoButtonObjects[0] = gObj.transform.Find("Popup/prot/BG/BG_02").gameObject;
                NoButtonObjects[1] = gObj.transform.Find("Popup/prot/items/condition").gameObject;
                NoButtonObjects[2] = btnObject;
                TutorialManager.instance.HightLightOutsideObj(NoButtonObjects);
                // ResetY moves the reused panel to -570 after ShowTutorial placed it at -520.
                _tutorial0Control.ResetY(-570);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage1_2_new");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(btnObject, false), new Vector2(0, 0.2f), false);
                break;

            case 3:
                GameTutorialEnd(true);
                break;
        }
    }

    /// <summary>
    /// Two steps: point at the Next button of the level-clear result popup, then end with an
    /// immediate hide.
    /// </summary>
    private void PlayTutorial801()
    {
        Logger.Log("PlayTutorial801  step: " + tutorialStep);
        _pickCheck = false;

        GameObject gObj = null;
        string PopupPath = "LevelResultPopup";

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-670);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                GameObject gameObj2 = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/" + PopupPath);
                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/LevelResultPopup/Popup/prot/BG/level_clear/normal/Buttons/Next_button");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage1_4");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0, 0.2f), false);
                break;

            case 1:
                GameTutorialEnd(true);
                break;
        }
    }

    /// <summary>
    /// Two steps: point at the play button inside LevelStartPopup, found relative to the popup
    /// root, then end with an immediate hide.
    /// </summary>
    private void PlayTutorial802()
    {
        Logger.Log("PlayTutorial802  step: " + tutorialStep);

        _pickCheck = false;

        GameObject gObj = null;
        GameObject btnObject = null;
        string PopupPath = "LevelStartPopup";

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-570);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                if (gObj == null)
                {
                    gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/" + PopupPath);
                }
                btnObject = gObj.transform.Find("Popup/prot/play_button").gameObject;
                TutorialManager.instance.HightLightOutsideObj(btnObject, 0);
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage2_1");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(btnObject, false), new Vector2(0, 0.2f), false);
                break;

            case 1:
                GameTutorialEnd(true);
                break;
        }
    }

    /// <summary>
    /// Same shape as PlayTutorial801 with the lb_tutorial_stage2_2 text. Here the Next button is
    /// found relative to the LevelResultPopup root.
    /// </summary>
    private void PlayTutorial803()
    {
        Logger.Log("PlayTutorial803  step: " + tutorialStep);
        _pickCheck = false;

        GameObject gObj = null;
        string PopupPath = "LevelResultPopup";

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-670);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);

                GameObject gameObj2 = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/" + PopupPath);
                gObj = gameObj2.transform.Find("Popup/prot/BG/level_clear/normal/Buttons/Next_button").gameObject;
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage2_2");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0, 0.2f), false);
                break;

            case 1:
                GameTutorialEnd(true);
                break;
        }
    }

    /// <summary>
    /// In-game mission info tutorial in three steps. Step 0 shows the panel at offset 50, sets
    /// ignoreLevelLimit, blocks board input and points at MissionInfo. Step 1 changes the text and
    /// keeps input blocked. Step 2 clears the flag, re-enables input and ends. Steps 1 and 2 report
    /// progress through GrowthyController.
    /// </summary>
    private void PlayTutorial804()
    {
        Logger.Log("PlayTutorial804  step: " + tutorialStep);
        _pickCheck = false;

        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(50);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.SetSkipButtonPos(new Vector3(293, 628, 0));
                _tutorial0Control.ignoreLevelLimit = true;
                _tutorial0Control.tutorialTouch = true;

                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage3_1");

                gObj = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo");
                TutorialManager.instance.HighLight(gObj);
                // Board input stays off while the mission info is explained. The marker this write
                // sets makes GameTutorialEnd turn input back on if the tutorial ends another way.
                StageInputEnable = false;
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0, -0.2f), true);
                break;

            case 1:
                GrowthyController.TrackPlayStageTutorial(3, 1);
                StageInputEnable = false;
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage3_2");
                // Same delayed tutorialTouch reset as in the partner and chapter walkthroughs.
                Invoke("ChangeTurorialTouchToTrue", 0.02f);
                break;

            case 2:
                GrowthyController.TrackPlayStageTutorial(3, 2);
                _tutorial0Control.ignoreLevelLimit = false;
                StageInputEnable = true;
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Hammer item tutorial in four steps, skipped when no hammers remain. Step 0 is text only with
    /// board input blocked, step 1 points at Button For ItemA, step 2 points at the board cell
    /// given by TutorialManager.Tutorial_805_BaseHold, and step 3 ends.
    /// </summary>
    private void PlayTutorial805()
    {
        Logger.Log("PlayTutorial805  step: " + tutorialStep);
        _pickCheck = false;

        GameObject gObj = null;

        // Unlike PlayTutorial8, this path ends with the default arguments, so equipment use can
        // still follow.
        if (LPCommon.instance._dicInventory[CommonRewardType.CRT_HAMMER].nRemainCount <= 0)
        {
            GameTutorialEnd();
            return;
        }

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = true;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage9_1");
                // Input stays off through step 2. GameTutorialEnd turns it back on because this
                // write sets the marker.
                StageInputEnable = false;
                break;

            case 1:
                StageInputEnable = false;
                _tutorial0Control.tutorialTouch = false;
                _tutorial0Control.ResetY(-350);
                gObj = GameObject.Find("Game/GameUIControl/Button For ItemA");
                TutorialManager.instance.HighLight(gObj);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage9_2");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, true), new Vector2(0.0f, 0.17f), false);
                break;

            case 2:
                StageInputEnable = false;
                // The cell position comes from TutorialManager, not from the XML, and its x and y
                // are truncated to ints for GetBaseHold.
                Vector2 baseHoldPos = TutorialManager.Tutorial_805_BaseHold;
                gObj = StageControl.instance._stage.GetBaseHold((int)baseHoldPos.x, (int)baseHoldPos.y).gameObject;
                _tutorial0Control.ResetY(-670);
                TutorialManager.instance.HighLight(gObj);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_stage9_3");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, true), new Vector2(0.0f, 0.17f), false);
                break;

            case 3:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Start-popup item tutorial, played only while the network is reachable. Step 0 points at the
    /// first item slot. Step 1 clears highlights and points at the Help button. Step 2 ends with an
    /// immediate hide.
    /// </summary>
    private void PlayTutorial807()
    {
        Logger.Log("PlayTutorial807  step: " + tutorialStep);
        _pickCheck = false;

        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/LevelStartPopup/Popup/prot/items/item_slot_01");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_new_stage17_1");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0, 0.26f), false);
                break;

            case 1:
                // The slot highlight is cleared before the Help button is highlighted. The panel
                // created in step 0 is shown again at the same offset.
                TutorialManager.instance.CancelAllHighLight();
                _tutorial0Control.ShowTutorial(-520);
                gObj = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/LevelStartPopup/Popup/prot/Help_button");
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0, 0.2f), false);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_tutorial_new_stage17_2");
                break;

            case 2:
                GameTutorialEnd(true);
                break;
        }
    }

    /// <summary>
    /// Two steps: point at item 4 of the first stage page, then end. The panel is placed at local z
    /// -500 here instead of -50.
    /// </summary>
    private void PlayTutorial808()
    {
        Logger.Log("PlayTutorial808  step: " + tutorialStep);

        _pickCheck = false;

        GameObject gObj = null;

        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -500);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                // Item 4 of the first stage page, using the same HorizontalStage cast as
                // PlayTutorial800.
                gObj = (HorizontalStageController.instance._scroll.mList[0] as HorizontalStage).GetItemAt(4).gameObject;
                TutorialManager.instance.HightLightOutsideObj(gObj, 0);
                _tutorial0Control._tutorialDesc.text = Localization.Get("lb_00024");
                _tutorial0Control.SetArrowObj(TutorialManager.instance.TransPos(gObj, false), new Vector2(0.0f, -0.2f), true);
                break;

            case 1:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Six steps: setups "9_1" and "9_2" are each followed by a hide, then a closing text with
    /// manual spawning off, and the end.
    /// </summary>
    private void PlayTutorial9()
    {
        Logger.Log("PlayTutorial9  step: " + tutorialStep);
        switch (tutorialStep)
        {
            case 0:
                GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
                gameObj = Instantiate(gameObj);
                gameObj.name = "Tutorial_0_Control";
                gameObj.transform.parent = Tutorial_Root.instance.anchor;
                gameObj.transform.localPosition = new Vector3(0, 0, -50);
                gameObj.transform.localScale = Vector3.one;
                _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
                _tutorial0Control.InitTutorialControl();
                _tutorial0Control.gameObject.SetActive(false);

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control.CancelShowSound();
                _tutorial0Control.tutorialTouch = false;
                _pickCheck = true;
                _pickJewelList.Clear();

                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("9_1");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_9_2");
                break;
            case 1:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 2:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _pickCheck = true;
                AddJewelData("9_2");
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_9_3");
                break;
            case 3:
                TutorialManager.instance.TutorialMaskHide();
                _tutorial0Control.HideTutorial(true);
                break;
            case 4:
                TutorialManager.instance.TutorialMaskShow();
                _tutorial0Control.ShowTutorial(-520);
                _tutorial0Control._arrowFinger.gameObject.SetActive(false);
                _tutorial0Control.tutorialTouch = true;
                _makeJewelManual = false;
                _tutorial0Control._tutorialDesc.text = Localization.Get("tt_9_4");
                break;
            case 5:
                GameTutorialEnd();
                break;
        }
    }

    /// <summary>
    /// Plays the level-start step numbered step for the tutorial whose iLevel equals
    /// tutorialNumber, then advances step. A missing level or step ends the tutorial, which is how
    /// a sequence finishes: with steps 1 and 2 in the data, the third call ends. Step 1 creates the
    /// panel. A button step sends strButtonPath to TutorialManager.getButtonForTutorial and clears
    /// tutorialTouch; other steps set tutorialTouch to true.
    /// </summary>
    private void PlayTutorialLevelStartMain()
    {
        bool check = false;
        // The default struct stays if no level matches; check tells the two cases apart.
        LevelStartTutorialDatas datas = new LevelStartTutorialDatas();
        foreach (LevelStartTutorialDatas data in _TutorialLevelStartInfoList)
        {
            if (data.iLevel == tutorialNumber)
            {
                datas = data;
                check = true;
                break;
            }
        }
        if (!check)
        {
            GameTutorialEnd();
            return;
        }

        // Steps are found by value, not by list position, so the document order does not matter
        // and a gap in the numbering ends the tutorial.
        check = false;
        LevelStartTutorialData data_tmp = new LevelStartTutorialData();
        foreach (LevelStartTutorialData data in datas.dataList)
        {
            if (data.iStep == step)
            {
                data_tmp = data;
                check = true;
                break;
            }
        }
        if (!check)
        {
            GameTutorialEnd();
            return;
        }

        // Only step 1 builds the panel; later steps use the one it stored.
        if (step == 1)
        {
            GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
            gameObj = Instantiate(gameObj);
            gameObj.name = "Tutorial_0_Control";
            gameObj.transform.parent = Tutorial_Root.instance.anchor;
            gameObj.transform.localPosition = new Vector3(0, 0, -50);
            gameObj.transform.localScale = Vector3.one;
            _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
            _tutorial0Control.InitTutorialControl();
        }

        TutorialManager.instance.TutorialMaskShow();
        _tutorial0Control.CancelShowSound();

        // Panel placement: step 1 shows the panel at its PosY. Later steps move it with ResetY
        // only when PosY changes, and otherwise show it again at the stored offset. Example: PosY
        // -520, -520, -300 gives ShowTutorial, ShowTutorial, ResetY.
        if (step == 1)
        {
            offsetY = data_tmp.iPosY;
            _tutorial0Control.ShowTutorial(offsetY);
        }
        else if (offsetY != data_tmp.iPosY)
        {
            offsetY = data_tmp.iPosY;
            _tutorial0Control.ResetY(offsetY);
        }
        else
        {
            _tutorial0Control.ShowTutorial(offsetY);
        }

        // An empty Text keeps the previous description on the panel.
        if (data_tmp.strText != string.Empty)
        {
            _tutorial0Control._tutorialDesc.text = Localization.Get(data_tmp.strText);
        }

        // Old highlights are cleared before this step adds its own.
        TutorialManager.instance.CancelAllHighLight();

        if (data_tmp.isButton)
        {
            _tutorial0Control.tutorialTouch = false;
            TutorialManager.instance.getButtonForTutorial(data_tmp.strButtonPath, data_tmp.isButtonJump);
        }
        else
        {
            _tutorial0Control.tutorialTouch = true;
        }

        // Any non-empty path is highlighted, whether or not the step is a button step.
        // GameObject.Find needs the full path of an active object.
        if (data_tmp.strButtonPath != string.Empty)
        {
            GameObject gObj = GameObject.Find(data_tmp.strButtonPath);
            TutorialManager.instance.HightLightOutsideObj(gObj, 0);
        }

        // Advanced here, separately from the tutorialStep increment that CheckTutorial performs.
        step++;
    }

    /// <summary>
    /// Plays one data-driven stage step. A step with a complete pick pair takes two calls: the
    /// first shows the panel, highlights and finger and sets swapState, and the second only hides
    /// through swapWait. Example with step 1 (with a pair) and step 2 (without): call 1 shows step
    /// 1, call 2 hides, call 3 shows step 2, and call 4 finds no step 3 and ends. A missing stage
    /// or step ends the tutorial.
    /// </summary>
    private void PlayTutorialStageMain()
    {
        // The hide call returns before step++, so it does not consume a data step.
        if (swapState)
        {
            swapWait();
            swapState = false;
            return;
        }

        bool check = false;
        TutorialStepInfos infos = new TutorialStepInfos();
        // Linear search; the first group whose iStageID equals tutorialNumber is used.
        foreach (TutorialStepInfos info in _tutorialStepInfoLists)
        {
            if (info.iStageID == tutorialNumber)
            {
                infos = info;
                check = true;
                break;
            }
        }
        if (!check)
        {
            GameTutorialEnd();
            return;
        }

        check = false;
        TutorialStepInfo info_ = new TutorialStepInfo();
        foreach (TutorialStepInfo info in infos.StepInfos)
        {
            if (info.iStep == step)
            {
                info_ = info;
                check = true;
                break;
            }
        }
        if (!check)
        {
            GameTutorialEnd();
            return;
        }

        // Step 1 builds the panel and moves its skip button; later steps reuse the panel.
        if (step == 1)
        {
            GameObject gameObj = Resources.Load("Prefabs/Stage/Tutorial/Tutorial_0_Control") as GameObject;
            gameObj = Instantiate(gameObj);
            gameObj.name = "Tutorial_0_Control";
            gameObj.transform.parent = Tutorial_Root.instance.anchor;
            gameObj.transform.localPosition = new Vector3(0, 0, -50);
            gameObj.transform.localScale = Vector3.one;
            _tutorial0Control = gameObj.GetComponent<Tutorial_0_Control>();
            _tutorial0Control.InitTutorialControl();
            _tutorial0Control.gameObject.SetActive(false);
            _tutorial0Control.SetSkipButtonPos(new Vector3(293, 628, 0));
        }

        //튜토리얼 컨트롤에 넣을 데이터.
        _pickJewelList.Clear();
        // A pair with all four coordinates set restricts picks to those two cells and clears
        // tutorialTouch. Otherwise _pickCheck stays on with an empty list, which blocks all picks,
        // and tutorialTouch is set.
        if (info_.ePickJewel_1.x != -1 && info_.ePickJewel_1.y != -1 && info_.ePickJewel_2.x != -1 && info_.ePickJewel_2.y != -1)
        {
            AddPickJewel(info_.ePickJewel_1.x, info_.ePickJewel_1.y);
            AddPickJewel(info_.ePickJewel_2.x, info_.ePickJewel_2.y);
            _pickCheck = true;
            swapState = true;
            _tutorial0Control.tutorialTouch = false;
        }
        else
        {
            _pickCheck = true;
            swapState = false;
            _tutorial0Control.tutorialTouch = true;
        }

        // Previous highlights go off before the pick cells and the referenced highlight set are
        // added.
        removeHighLightJewel();

        if (_pickJewelList.Count > 0)
        {
            _highLightJewelList.AddRange(_pickJewelList);
        }

        // An ID of 0 or below means no extra highlight set. Only the first set with a matching ID
        // is used.
        if (info_.iHighLightJewel_ID > 0)
        {
            foreach (TutorialHighLightJewelInfo infos_ in _tutorialHighJewels)
            {
                if (infos_.iID == info_.iHighLightJewel_ID)
                {
                    foreach (TutorialPos pos in infos_.HighLightJewels)
                    {
                        AddHighLightJewel(pos.x, pos.y);
                    }
                    break;
                }
            }
        }

        // The highlight is applied only when at least one cell was listed.
        if (_highLightJewelList.Count > 0)
        {
            HighLightSelectJewel(_highLightJewelList);
        }

        // None hides the finger. Any other state places it at eFingerPos and plays that animation.
        if (info_.eState != FingerAnimState.None)
        {
            _tutorial0Control._arrowFinger.gameObject.SetActive(true);
            _tutorial0Control._arrowFinger.transform.localPosition = new Vector3(info_.eFingerPos.x, info_.eFingerPos.y, 0);
            _tutorial0Control.PlayFingerAnim(info_.eState);
        }
        else
        {
            _tutorial0Control._arrowFinger.gameObject.SetActive(false);
        }

        // A stack ID above 0 turns manual spawning on and empties every queue, even if no stack
        // with that ID exists. A matching stack then fills the queues in document order.
        if (info_.iJewelStack_ID > 0)
        {
            _makeJewelManual = true;
            InitManualJewelStack();

            foreach (TutorialJewelStackInfo infos_ in _tutorialJewelStacks)
            {
                if (infos_.iID == info_.iJewelStack_ID)
                {
                    foreach (JewelStack jewel in infos_.JewelStacks)
                    {
                        PushManualJewelStack(jewel.eColor, jewel.pos);
                    }
                    break;
                }
            }
        }

        TutorialManager.instance.TutorialMaskShow();

        // Same placement rule as the level-start player. In addition, after ResetY the panel
        // object is reactivated here if it is inactive.
        if (step == 1)
        {
            offsetY = info_.TextPos.y;
            _tutorial0Control.ShowTutorial(offsetY);
        }
        else if (offsetY != info_.TextPos.y)
        {
            offsetY = info_.TextPos.y;
            _tutorial0Control.ResetY(offsetY);

            if (!_tutorial0Control.gameObject.activeSelf)
            {
                _tutorial0Control.gameObject.SetActive(true);
            }
        }
        else
        {
            _tutorial0Control.ShowTutorial(offsetY);
        }

        // An empty Text keeps the previous description.
        if (info_.strText != string.Empty)
        {
            _tutorial0Control._tutorialDesc.text = Localization.Get(info_.strText);
        }

        // The next call looks up the following step number.
        step++;
    }
}
