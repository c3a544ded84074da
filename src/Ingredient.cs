/*
 * Handles a click on one item of the stage-building panel. The item's state decides what data is
 * added to or replaced in the current stage, and the item's texture name (or its map or effect
 * name) is used as the asset name. The level-view flag decides between the playable-route lists
 * and the intro lists. After the switch, the stage controller redraws and repositions the stage
 * and the level tool refreshes, whether or not anything was added. Nothing happens when there is
 * no current stage.
 */
using UnityEngine;

public class Ingredient : LPUIListItem {

    /// <summary>
    /// Chooses which branch of OnButtonClickedCreate runs.
    /// </summary>
    public IngredientState _state;

	public UITexture _texture;

    //光效
    public GameObject _effectObj;

	public UILabel _text;

    /// <summary>
    /// Used instead of the texture name for Map items.
    /// </summary>
    public string mapName;
    /// <summary>
    /// Used instead of the texture name for Effect items.
    /// </summary>
    public string effectName;

	void Start () {
	}

	public void OnButtonClickedCreate()
    {
        // True selects the route lists (lstDeco, lstAni, lstSprite), and false selects the intro
        // lists.
        bool view = NewStageLevelTool.instance.isLevelView;

        HorizontalStageData stageData = HorizontalStageController.instance.GetCurrentStageData();
        if (stageData != null)
        {
            switch (_state)
            {
                case IngredientState.Gate:
                    {
                        if (view)
                        {
                            // A gate is created only in the level view and only for stages whose
                            // index is not 0.
                            if(stageData.index != 0)
                            {
                                var gateData = new GateData();
                                gateData.spriteName = _texture.mainTexture.name;
                                gateData.depth = 11;
								if (stageData.lstLevel != null && stageData.lstLevel.Count > 0) {
									var level0 = stageData.lstLevel[0];
									var val0 = level0.value;
									// The gate sits halfway to the first level; for example, a
									// first level at 0.3 puts the gate at 0.15. With no levels it
									// falls back to 0.05.
									gateData.value = val0 / 2;
								}
								else {
									gateData.value = (float)5 / 100;
								}
                                stageData.gate = gateData;
                            }
                        }
                    }
                    break;
                case IngredientState.Bonus:
                    {
                        if (view)
                        {
                            var bonusData = new BonusData();
                            bonusData.spriteName = _texture.mainTexture.name;
                            bonusData.depth = 9;
                            stageData.bonus = bonusData;
                        }
                    }
                    break;
                case IngredientState.Level:
                    {
                        if (view)
                        {
                            // All level markers are rebuilt from startLevel to endLevel, so an
                            // existing gate should be placed before levels are added.
                            stageData.lstLevel.Clear();
                            // 只有循环关卡需要设置门,非循环关则不需要
                            if (stageData.index == 0)
                            {
                                stageData.gate = null;
                            }
                            // Levels are spread over the stretch between the gate and 1, or
                            // between 0 and 1 with no gate.
                            float gate = stageData.gate != null ? stageData.gate.value : 0;
                            int start = stageData.startLevel, len = stageData.endLevel - start + 1;
                            for (int i = 0; i < len; i++)
                            {
                                var levelData = new LevelData();
                                levelData.level = i + start;
                                levelData.spriteName = _texture.mainTexture.name;
                                levelData.depth = 11;
                                // Each level sits at an equal step that never reaches either end;
                                // for example, gate 0.1 and levels 1 to 3 give 0.325, 0.55 and
                                // 0.775. If endLevel is below startLevel, len is not positive and
                                // no level is added.
                                levelData.value = gate + (1f - gate) * ((float)(i + 1) / (float)(len + 1));
                                stageData.lstLevel.Add(levelData);
                            }
                        }
                    }
                    break;
                case IngredientState.LevelNum:
                    {
                        if (view)
                        {
                            // Same layout as the Level case, so each number lines up with its
                            // level marker.
                            stageData.lstLevelNum.Clear();
                            // 只有循环关卡需要设置门,非循环关则不需要
                            if (stageData.index == 0)
                            {
                                stageData.gate = null;
                            }
                            float gate = stageData.gate != null ? stageData.gate.value : 0;
                            int start = stageData.startLevel, len = stageData.endLevel - start + 1;
                            for (int i = 0; i < len; i++)
                            {
                                var levelNumData = new LevelNumData();
                                levelNumData.level = i + start;
                                levelNumData.spriteName = _texture.mainTexture.name;
                                // Depth 10, one below the level sprites' 11.
                                levelNumData.depth = 10;
                                levelNumData.value = gate + (1f - gate) * ((float)(i + 1) / (float)(len + 1));
                                stageData.lstLevelNum.Add(levelNumData);
                            }
                        }
                    }
                    break;
                case IngredientState.Road:
                    {
                        if (view)
                        {
                            var roadData = new RoadData();
                            roadData.category = (int)RoadCategory.EAST_OUT;
                            roadData.pos = Vector3.zero;
                            // The road width is taken from the texture's height.
                            roadData.width = _texture.mainTexture.height;
                            //路径
                            roadData.prefix = _texture.mainTexture.name;

                            // Replaces the whole route with a single EAST_OUT segment at the
                            // origin, which the road controller then extends.
                            stageData.lstRoad.Clear();
                            stageData.lstRoad.Add(roadData);


                            
                        }
                    }
                    break;
                case IngredientState.Intro:
                    {
                        // Applies in both views; if the texture is not a Texture2D, the cast
                        // leaves the intro texture null.
                        stageData.introTexture = _texture.mainTexture as Texture2D;
                    }
                    break;
                case IngredientState.Deco:
                    {
                        DecoData decoData = new DecoData();
                        decoData.spriteName = _texture.mainTexture.name;
                        decoData.depth = 11;
                        decoData.pos = Vector3.zero;
                        decoData.rotate = Vector3.zero;
                        decoData.scale = Vector3.one;
                        if (!view)
                        {
                            stageData.lstIntroDeco.Add(decoData);
                        }
                        else
                        {
                            stageData.lstDeco.Add(decoData);
                        }
                    }
                    break;
                case IngredientState.BG:
                    {
                        DecoData bgData = new DecoData();
                        bgData.spriteName = _texture.mainTexture.name;
                        // Backgrounds use depth 1 against 11 for decorations and are added
                        // whatever the view.
                        bgData.depth = 1;
                        bgData.pos = Vector3.zero;
                        bgData.rotate = Vector3.zero;
                        bgData.scale = Vector3.one;
                        stageData.lstBG.Add(bgData);
                    }
                    break;
                case IngredientState.Ani:
                    {
                        AniData aniData = new AniData();
                        aniData.spriteName = _texture.mainTexture.name;
                        aniData.pos = Vector3.zero;
                        aniData.depth = 11;
                        aniData.rotate = Vector3.zero;
                        aniData.scale = Vector3.one;
                        aniData.pivot = UIWidget.Pivot.Center;
                        aniData.speed = 1f;
                        if (!view)
                        {
                            stageData.lstIntroAni.Add(aniData);
                        }
                        else
                        {
                            stageData.lstAni.Add(aniData);
                        }

                    }
                    break;
                case IngredientState.Sprite:
                    {
                        SpriteData spriteData = new SpriteData();
                        spriteData.spriteName = _texture.mainTexture.name;
                        spriteData.pos = Vector3.zero;
                        spriteData.depth = 11;
                        spriteData.rotate = Vector3.zero;
                        spriteData.scale = Vector3.one;
                        spriteData.fps = 10;
                        if (!view)
                        {
                            stageData.lstIntroSprite.Add(spriteData);
                        }
                        else
                        {
                            stageData.lstSprite.Add(spriteData);
                        }
                    }
                    break;
                case IngredientState.Balloon:
                    {
                        // Balloons exist only in the intro, and their text is copied from the
                        // tool's key field at click time.
                        if (!view)
                        {
                            BalloonData balloonData = new BalloonData();
                            balloonData.spriteName = _texture.mainTexture.name;
                            balloonData.pos = Vector3.zero;
                            balloonData.depth = 11;
                            balloonData.rotate = Vector3.zero;
                            balloonData.scale = Vector3.one;
                            balloonData.width = 100;
                            balloonData.height = 100;
                            balloonData.text = NewStageLevelTool.instance._key.value;

                            stageData.lstIntroBalloon.Add(balloonData);
                        }
                    }
                    break;
                case IngredientState.Map:
                    {
                        MapData mapData = new MapData();
                        mapData.spriteName = mapName;
                        mapData.depth = 1;
                        mapData.pos = Vector3.zero;
                        mapData.rotate = Vector3.zero;
                        mapData.scale = Vector3.one;

                        // The map list always keeps a single entry, and each click replaces it.
                        stageData.lstMap.Clear();
                        stageData.lstMap.Add(mapData);
                    }
                    break;
                case IngredientState.Effect:
                    {
                        EffectData effectData = new EffectData();
                        effectData._effectName = effectName;
                        // Effects start 120 units above the origin and are appended in both views.
                        effectData.pos = new Vector3(0, 120, 0);
                        effectData.rotate = Vector3.zero;
                        effectData.scale = Vector3.one;
                      
                        stageData.lstEffect.Add(effectData);
                    }
                    break;
                default:
                    break;
            }

            // These refresh calls run after every click, even when the chosen branch added
            // nothing.
            HorizontalStageController.instance.UpdateStage();
            HorizontalStageController.instance.UpdateStagePosition();
            HorizontalStageController.instance.UpdateStageByIndex(stageData.index);

            NewStageLevelTool.instance.UpdateStageLevelToolInfo();
        }

      
    }
}
