/*
 * Drives an editing panel for the stages held by a HorizontalStageController. Input fields show
 * the current stage's chapter, title, title and shadow colors, and start and end levels, and
 * buttons add, delete, reorder, load and save stages. Start wires each field's submit event to a
 * handler that parses the field, writes it into the controller's current stage data and calls
 * UpdateStage. UpdateStageLevelToolInfo is subscribed to the controller's _updateAction so the
 * controller can push its state back into the fields. The ingredient buttons open the image box
 * and fill one scrollable list chosen by IngredientState.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using XLua;

public class NewStageLevelTool : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if several instances wake, the last one to run Awake is the one kept.
    /// </summary>
    public static NewStageLevelTool instance { get; private set; }

    public HorizontalStageController _stageController;

    public GameObject _imageBox; 

    /// <summary>
    /// Flipped by OnButtonClickedShowRoad and starts false.
    /// </summary>
    public bool isRoadSown = false;

    [SerializeField]
    UILabel _stageCnt;

    [SerializeField]
    UILabel _levelCnt;

    [SerializeField]
    UILabel _history;
    public int stageCnt
    {
        get { return Convert.ToInt32(_stageCnt.text); }
        // The label holds the count behind a "Total Chapter : " prefix, so a value of 3 shows as
        // "Total Chapter : 3".
        set { _stageCnt.text = "Total Chapter : " + value; }
    }

    /// <summary>
    /// Write-only: the level count is only shown, never read back from the label.
    /// </summary>
    public int levelCnt
    {
        set { _levelCnt.text = "Total Level : " + value; }
    }

    public string history
    {
        set { _history.text = "History : " + value; }
    }

    public UIInput _chapter;
    public UIInput _title;

    public UIInput _titleR;
    public UIInput _titleG;
    public UIInput _titleB;

    public UIInput _titleSR;
    public UIInput _titleSG;
    public UIInput _titleSB;

    /// <summary>
    /// Reads the three RGB fields together, so a submit on any one of them commits the whole color.
    /// </summary>
    public Color32 titleColor
    {
        get
        {
            // Each channel is parsed and clamped to 0..255 before the byte cast, so "300" becomes
            // 255 and "-5" becomes 0, and alpha is always 255. Text that is not a number makes
            // Convert.ToInt32 throw a FormatException.
            return new Color32((byte)Mathf.Clamp(Convert.ToInt32(_titleR.value), 0, 255), (byte)Mathf.Clamp(Convert.ToInt32(_titleG.value), 0, 255), (byte)Mathf.Clamp(Convert.ToInt32(_titleB.value), 0, 255), 255);
        }
        // Only r, g and b are written back, so any alpha in the assigned color is dropped.
        set
        {
            _titleR.value = value.r.ToString();
            _titleG.value = value.g.ToString();
            _titleB.value = value.b.ToString();
        }
    }

    public Color32 titleShadow
    {
        get
        {
            // Same parse-and-clamp rule as titleColor, applied to the shadow fields, with alpha
            // fixed at 255.
            return new Color32((byte)Mathf.Clamp(Convert.ToInt32(_titleSR.value), 0, 255), (byte)Mathf.Clamp(Convert.ToInt32(_titleSG.value), 0, 255), (byte)Mathf.Clamp(Convert.ToInt32(_titleSB.value), 0, 255), 255);
        }
        set
        {
            _titleSR.value = value.r.ToString();
            _titleSG.value = value.g.ToString();
            _titleSB.value = value.b.ToString();
        }
    }

    public UIInput _start;
    public UIInput _end;

    public UIInput _goto;
    public UIInput _key;


    /// <summary>
    /// Parses the field on every read, so an empty field, as left by UpdateStageLevelToolInfo when
    /// there is no current stage, throws a FormatException. OnSubmitStartLevel reads it only after
    /// checking that a stage exists.
    /// </summary>
    public int start
    {
        get { return Convert.ToInt32(_start.value); }
        set { _start.value = value.ToString(); }
    }

    public int end
    {
        get { return Convert.ToInt32(_end.value); }
        set { _end.value = value.ToString(); }
    }

    [SerializeField]
    Texture2D[] _textureLevelList;

    [SerializeField]
    Texture2D[] _textureDecoList;

    [SerializeField]
    Texture2D[] _textureBGList;

    [SerializeField]
    Texture2D[] _textureRoadList;

    [SerializeField]
    Texture2D[] _textureIntroList;

    [SerializeField]
    Texture2D[] _textureAniList;

    [SerializeField]
    Texture2D[] _textureSpriteList;

    [SerializeField]
    Texture2D[] _textureBalloonList;

    [SerializeField]
    Texture2D[] _textureGateList;

    [SerializeField]
    Texture2D[] _textureBonusList;

    [SerializeField]
    UIDraggablePanel2 _panelImageBox;

    /// <summary>
    /// Starts true, but Start sets it to false, so the panel opens in the other view.
    /// </summary>
    private bool _isLevelView = true;

    public bool isLevelView
    {
        get { return _isLevelView; }
        // Forwards to SelectView on every assignment, even when the value does not change.
        set
        {
            _isLevelView = value;
            _stageController.SelectView(_isLevelView);
        }
    }

    /// <summary>
    /// Setting instance in Awake lets other objects' Start methods find this tool, because Unity
    /// runs Awake on scene objects before any Start.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

	void Start () 
    {
        // EventDelegate.Set replaces whatever delegates the field already had, so each input ends
        // up with exactly one submit handler.
        EventDelegate.Set(_chapter.onSubmit, OnSubmitChapter);

        EventDelegate.Set(_title.onSubmit, OnSubmitTitle);

        // R, G and B share one handler because titleColor always reads all three fields at once.
        EventDelegate.Set(_titleR.onSubmit, OnSubmitTitleColor);
        EventDelegate.Set(_titleG.onSubmit, OnSubmitTitleColor);
        EventDelegate.Set(_titleB.onSubmit, OnSubmitTitleColor);

        EventDelegate.Set(_titleSR.onSubmit, OnSubmitTitleShadow);
        EventDelegate.Set(_titleSG.onSubmit, OnSubmitTitleShadow);
        EventDelegate.Set(_titleSB.onSubmit, OnSubmitTitleShadow);

		EventDelegate.Set(_start.onSubmit, OnSubmitStartLevel);
		EventDelegate.Set(_end.onSubmit, OnSubmitEndLevel);

		EventDelegate.Set(_goto.onSubmit, OnSubmitGoto);

        // Subscribes before InitStageList, so any update the controller raises while building its
        // list already reaches these fields.
        _stageController._updateAction += UpdateStageLevelToolInfo;
        _stageController.InitStageList();

        isLevelView = false;
	}

    /// <summary>
    /// Rebuilds the image box for one ingredient kind. Every case passes the item count and a
    /// callback that fills the item at a given index from the matching array. Each callback checks
    /// the index against its array, so an index out of range leaves that item untouched. It also
    /// tags the item with the type it was filled for. The method exits before doing anything when
    /// _textureLevelList is null, and that check applies to every type, not just Level.
    /// </summary>
    void InitImageBox(IngredientState type)
    {
        if (_textureLevelList == null)
            return;

        // Resets the scroll position and clip offset so each newly opened list starts at the top.
        _panelImageBox.transform.localPosition = Vector3.zero;
        _panelImageBox.panel.clipOffset = Vector2.zero;

        UIDraggablePanel2 panel = _panelImageBox.GetComponent<UIDraggablePanel2>();

        // Five items per line is the default for texture lists; the Effect case overrides it to 1.
        panel.LineCount = 5;

        switch (type)
        {
            case IngredientState.BG:

                _panelImageBox.Init(
                    _textureBGList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureBGList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureBGList[index];
                            iTexture._state = type;
                        }
                     });

                break;

            case IngredientState.Level:

                _panelImageBox.Init(
                    _textureLevelList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureLevelList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureLevelList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            // LevelNum lists the same textures as Level, and the items differ only by the _state
            // tag.
            case IngredientState.LevelNum:

                _panelImageBox.Init(
                    _textureLevelList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureLevelList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureLevelList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Gate:

                _panelImageBox.Init(
                    _textureGateList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureGateList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureGateList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Bonus:

                _panelImageBox.Init(
                    _textureBonusList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureBonusList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureBonusList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Deco:

                _panelImageBox.Init(
                    _textureDecoList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureDecoList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureDecoList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Road:

                _panelImageBox.Init(
                    _textureRoadList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureRoadList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureRoadList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Ani:

                _panelImageBox.Init(
                    _textureAniList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureAniList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureAniList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Sprite:

                _panelImageBox.Init(
                    _textureSpriteList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureSpriteList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureSpriteList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Balloon:

                _panelImageBox.Init(
                    _textureBalloonList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureBalloonList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureBalloonList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            case IngredientState.Intro:

                _panelImageBox.Init(
                    _textureIntroList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _textureIntroList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            iTexture._texture.mainTexture = _textureIntroList[index];
                            iTexture._state = type;
                        }
                    });

                break;

            // A map item's thumbnail is the first UITexture found under the map object, including
            // inactive children. If the map has none, the item keeps whatever texture it already
            // showed.
            case IngredientState.Map:
            
            _panelImageBox.Init(
                _mapList.Length, 
                delegate(LPUIListItem item, int index)
                {
                    if (index >= 0 && index < _mapList.Length)
                    {
                        Ingredient iTexture = (Ingredient)item;
                        UITexture[] textureList = _mapList[index].GetComponentsInChildren<UITexture>(true);
                        if (textureList.Length > 0)
                        {
                            iTexture._texture.mainTexture = textureList[0].mainTexture;
                        }
                        // The map's object name is stored on the item alongside the texture.
                        iTexture.mapName = _mapList[index].name;
                        iTexture._state = type;
                    }
                });

                break;

            // Effects are listed one per line as text rows rather than thumbnails.
            case IngredientState.Effect:

                panel.LineCount = 1;

                _panelImageBox.Init(
                    _effectList.Length, 
                    delegate(LPUIListItem item, int index)
                    {
                        if (index >= 0 && index < _effectList.Length)
                        {
                            Ingredient iTexture = (Ingredient)item;

                            BoxCollider collider = iTexture.GetComponent<BoxCollider>();

                            // The collider is moved to x = 100 and widened to 300 so the click
                            // area spans the text row. The y and z values are kept as they were.
                            collider.center = new Vector3(100, collider.center.y, collider.center.z);
                            collider.size = new Vector3(300, collider.size.y, collider.size.z);

                            // The item keeps a reference to the effect object itself, not a
                            // texture.
                            iTexture._effectObj = _effectList[index];
                            iTexture.effectName = _effectList[index].name;
                        
                            // Hides the texture and shows the text label, and the effect's object
                            // name becomes the row's text.
                            iTexture._texture.gameObject.SetActive(false);
                            iTexture._text.gameObject.SetActive(true);
                        
                            iTexture._text.text = _effectList[index].name;
                            iTexture._state = type;
                        }
                    });

                break;


            // Any other state leaves the panel reset to the top but not re-initialised.
            default:
                break;
        }
    }

    /// <summary>
    /// Linear search by texture name that returns the first match, or null when no intro texture
    /// has that name.
    /// </summary>
    public Texture2D GetIntroTexture(string spriteName)
    {
        foreach (Texture2D item in _textureIntroList)
        {
            if (item.name == spriteName)
                return item;
        }

        return null;
    }

    public GameObject[] _mapList;

    [SerializeField]
    GameObject[] _effectList;


    /// <summary>
    /// Copies the stage and level totals from the controller, then fills the edit fields from the
    /// current stage.
    /// </summary>
    public void UpdateStageLevelToolInfo()
    {
        stageCnt = _stageController.GetStageCount();
        levelCnt = _stageController.GetLevelCount();

        HorizontalStageData stageData = _stageController.GetCurrentStageData();

        if (stageData != null)
        {
            // The numbers are written as text, and the color setters turn each channel into its
            // own field, e.g. (255,128,0) fills "255", "128" and "0".
            _chapter.value = stageData.chapter;
            _title.value = stageData.title;
            _start.value = stageData.startLevel.ToString();
            _end.value = stageData.endLevel.ToString();
            titleColor = stageData.titleColor;
            titleShadow = stageData.titleShadow;
        }
        else
        {
            // With no current stage, all four text fields are cleared. The start and end fields
            // must then be refilled before their getters can parse them.
            _end.value = _start.value = _title.value = _chapter.value = string.Empty;

            // Color.black converts to Color32 (0,0,0,255), so every color field shows "0".
            Color32 color = Color.black;

            titleShadow = color;
            titleColor = color;
        }
    }

    /// <summary>
    /// An empty list gets its first stage from AddStage. Otherwise the new stage goes through
    /// InsertStageBeforeComingSoon.
    /// </summary>
    public void OnButtonClickedAddStage()
    {
        if (_stageController.GetCount() == 0)
        {
            _stageController.AddStage();
        }
        else
        {
            _stageController.InsertStageBeforeComingSoon();
        }

        // UpdateStageIndex follows every add, delete and move so the controller can renumber its
        // stages after the list changes.
        _stageController.UpdateStageIndex();
    }

    public void OnButtonClickedDeleteStage()
    {
        int index = _stageController.GetCurrentIndex();

        // GetCurrentIndex returns -1 when there is no current stage, and the handler then does
        // nothing.
        if (index == -1)
            return;

        _stageController.RemoveStage(index);

        _stageController.UpdateStageIndex();
    }

    public void OnButtonClickedMoveLeft()
    {
        // Same -1 guard as delete, then the selected stage is shifted one place left.
        int index = _stageController.GetCurrentIndex();

        if (index == -1)
            return;

        _stageController.MoveStageLeft(index);

        _stageController.UpdateStageIndex();
    }

    public void OnButtonClickedMoveRight()
    {
        // Mirrors the left move, with the same -1 guard.
        int index = _stageController.GetCurrentIndex();

        if (index == -1)
            return;

        _stageController.MoveStageRight(index);

        _stageController.UpdateStageIndex();
    }

    /// <summary>
    /// Writes the chapter text into the current stage and asks the controller to redraw it.
    /// </summary>
    public void OnSubmitChapter()
    {
        HorizontalStageData stageData = _stageController.GetCurrentStageData();

        if (stageData != null)
        {
            stageData.chapter = _chapter.value;
            _stageController.UpdateStage();
        }

        // The field is deselected even when there is no stage to write to, so focus always leaves
        // it after a submit.
        _chapter.isSelected = false;
    }

    public void OnSubmitTitle()
    {
        HorizontalStageData stageData = _stageController.GetCurrentStageData();

        if (stageData != null)
        {
            stageData.title = _title.value;
            _stageController.UpdateStage();
        }

        _title.isSelected = false;
    }

    /// <summary>
    /// Stores the clamped color from all three fields, then deselects all three.
    /// </summary>
    public void OnSubmitTitleColor()
    {
        HorizontalStageData stageData = _stageController.GetCurrentStageData();

        if (stageData != null)
        {
            stageData.titleColor = titleColor;
            _stageController.UpdateStage();
        }

        _titleR.isSelected = false;
        _titleG.isSelected = false;
        _titleB.isSelected = false;
    }

    /// <summary>
    /// Same flow as OnSubmitTitleColor, applied to the shadow fields.
    /// </summary>
    public void OnSubmitTitleShadow()
    {
        HorizontalStageData stageData = _stageController.GetCurrentStageData();

        if (stageData != null)
        {
            stageData.titleShadow = titleShadow;
            _stageController.UpdateStage();
        }

        _titleSR.isSelected = false;
        _titleSG.isSelected = false;
        _titleSB.isSelected = false;
    }

	/// <summary>
	/// Changing the level range also calls UpdateStagePosition after UpdateStage, and the start and
	/// edit handlers share this order.
	/// </summary>
	public void OnSubmitStartLevel()
	{
        Logger.Log("OnSubmitStartLevel()");

		HorizontalStageData stageData = _stageController.GetCurrentStageData();
		
		if (stageData != null)
		{
            stageData.startLevel = start;

            Logger.Log("startLevel = " + stageData.startLevel);

			_stageController.UpdateStage();
            _stageController.UpdateStagePosition();
		}
		
		_start.isSelected = false;
	}

	/// <summary>
	/// Mirrors OnSubmitStartLevel for the end level, including the UpdateStagePosition call.
	/// </summary>
	public void OnSubmitEndLevel()
	{
        Logger.Log("OnSubmitEndLevel()");

		HorizontalStageData stageData = _stageController.GetCurrentStageData();
		
		if (stageData != null)
		{
            stageData.endLevel = end;

            Logger.Log("endLevel = " + stageData.endLevel);

			_stageController.UpdateStage();
            _stageController.UpdateStagePosition();
		}
		
		_end.isSelected = false;
	}

    public void OnSubmitGoto()
    {
        Logger.Log("OnSubmitGoto()");
              
        // The field is read as a 1-based number and passed 0-based, so entering "5" goes to
        // position 4. A non-numeric entry throws a FormatException from Convert.ToInt32.
        _stageController.GoToPosition(Convert.ToInt32(_goto.value) - 1, 10f, null);
    }

    /// <summary>
    /// After Read, the fields are refreshed from the controller's newly loaded state.
    /// </summary>
    public void OnButtonClickedLoad()
    {
        _stageController.Read();
        UpdateStageLevelToolInfo();
    }

    /// <summary>
    /// The fields are refreshed after Write as well.
    /// </summary>
    public void OnButtonClickedSave()
    {
        _stageController.Write();
        UpdateStageLevelToolInfo();
    }

    /// <summary>
    /// Goes through the isLevelView setter, so SelectView is called with the new value.
    /// </summary>
    public void OnButtonClickedSwap()
    {
        isLevelView = !isLevelView;
    }

    public void OnButtonClickedShowRoad()
    {
        isRoadSown = !isRoadSown;
    }

    /// <summary>
    /// Hides the box and removes all list items, so the next ingredient button always builds a
    /// fresh list.
    /// </summary>
    public void OnButtonClickedClose()
    {
        _imageBox.SetActive(false);

        _panelImageBox.RemoveAll();
    }

    /// <summary>
    /// Each ingredient button shows the box before filling it with the list for its state.
    /// </summary>
    public void OnButtonClickedBG()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.BG);
    }

    /// <summary>
    /// Same show-then-fill pattern, for bonus textures.
    /// </summary>
    public void OnButtonClickedBonus()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Bonus);
    }

    public void OnButtonClickedDeco()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Deco);
    }

    public void OnButtonClickedGate()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Gate);
    }

    public void OnButtonClickedLevel()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Level);
    }

    /// <summary>
    /// Opens the same texture set as OnButtonClickedLevel, with items tagged as LevelNum.
    /// </summary>
    public void OnButtonClickedLevelNum()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.LevelNum);
    }

    public void OnButtonClickedRoad()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Road);
    }

    public void OnButtonClickedSprite()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Sprite);
    }

    public void OnButtonClickedAni()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Ani);
    }

    public void OnButtonClickedBalloon()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Balloon);
    }

    public void OnButtonClickedIntro()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Intro);
    }

    /// <summary>
    /// Only forwards to the controller, and the fields are not refreshed here.
    /// </summary>
    public void OnButtonClockedAdjustRoad()
    {
        _stageController.AdjustRoadOffset();
    }

    public void ClearScroll()
    {
    }

    /// <summary>
    /// Lists the map objects, using their thumbnails and names.
    /// </summary>
    public void OnButtonClickedMap()
    {
        _imageBox.SetActive(true);

        InitImageBox(IngredientState.Map);
    }

    /// <summary>
    /// Lists the effect objects as single-column text rows.
    /// </summary>
    public void OnButtonClickedEffect()
    {
        _imageBox.SetActive(true);
                
        InitImageBox(IngredientState.Effect);
    }
}
