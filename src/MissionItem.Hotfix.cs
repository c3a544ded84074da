/*
 * Drives one Unity UI cell that shows a single mission objective: its icon, plus either a
 * remaining-count label or a check mark. The constructor, the Unity lifecycle methods and
 * SetMissionInfo each first look at a static XLua DelegateBridge. When that bridge is set, the
 * call is passed to it with this instance and any arguments. Start, Update, OnDestroy and
 * SetMissionInfo then return without running their C# body, while the constructor still sets _type
 * first. SetMissionInfo records the objective, sets a flag on the shared StageControl stage, hides
 * every icon, chooses count or check, and then turns on and names the sprites for the mission
 * type.
 */
#pragma warning disable 219
using System;
using UnityEngine;
using XLua;
using Object = System.Object;

public class MissionItem : MonoBehaviour
{
    /// <summary>
    /// Shown when the objective counts as met (remaining count zero or below) and hidden while a
    /// count label is shown; Collect hides it in every case.
    /// </summary>
    public GameObject _check;
    /// <summary>
    /// Activated only for the HyperClear combination categories, where it sits between the
    /// _spriteLHS and _spriteRHS icons.
    /// </summary>
    public GameObject _plus;
    public UISprite _spriteLHS;
    public UISprite _spriteRHS;
    public UISprite _spriteSingle;
    public UISprite _spriteBoss;
    /// <summary>
    /// A GameObject toggled as a whole rather than a sprite with a name; only HyperCategory.T turns
    /// it on.
    /// </summary>
    public GameObject _spriteThree;
    /// <summary>
    /// Hidden once in Start; SetMissionInfo never changes it.
    /// </summary>
    public UILabel _labelThreeCount;
    public UILabel _labelCount;
    /// <summary>
    /// None until SetMissionInfo stores the mission type it was given.
    /// </summary>
    public MissionType _type;
    /// <summary>
    /// Raw category integer whose meaning depends on _type: a block colour, a boss, a cupcake item,
    /// an egg kind, a hyper pattern, or the numeric suffix used for Collect.
    /// </summary>
    public int _category;

    /// <summary>
    /// These bridges are static, so they apply to every MissionItem at once; while one is null, the
    /// matching method runs its own C# body.
    /// </summary>
    private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
    private static XLua.DelegateBridge __Hotfix0_Start = null;
    private static XLua.DelegateBridge __Hotfix0_Update = null;
    private static XLua.DelegateBridge __Hotfix0_OnDestroy = null;
    private static XLua.DelegateBridge __Hotfix0_SetMissionInfo = null;

    /// <summary>
    /// _type is set before the bridge check, and the bridge call does not return early, so a
    /// bridged constructor still starts from MissionType.None.
    /// </summary>
    public MissionItem() {
        _type = MissionType.None;
        if (_c__Hotfix0_ctor != null)
        {
            _c__Hotfix0_ctor.__Gen_Delegate_Imp7(this);
        }
    }
    private void Start() {
        if (__Hotfix0_Start != null)
        {
    		__Hotfix0_Start.__Gen_Delegate_Imp7(this);
    		return;
        }
        _labelThreeCount.gameObject.SetActive(false);
    }
    private void Update() {
        if (__Hotfix0_Update != null)
        {
    		__Hotfix0_Update.__Gen_Delegate_Imp7(this);
    		return;
        }
        
    }
    /// <summary>
    /// Clears the serialized references when the object is destroyed, unless a bridge takes over
    /// the call.
    /// </summary>
    private void OnDestroy() {
        if (__Hotfix0_OnDestroy != null)
        {
    		__Hotfix0_OnDestroy.__Gen_Delegate_Imp7(this);
    		return;
        }
        _check = null;
        _spriteLHS = null;
        _spriteRHS = null;
        _spriteSingle = null;
        _spriteThree = null;
        _spriteBoss = null;
        _labelCount = null;
        _plus = null;
    }
    /// <summary>
    /// obj must be non-null, because obj.category is read right after the bridge check. The method
    /// can be called again to repaint the same cell for a different objective.
    /// </summary>
    public void SetMissionInfo(MissionType type, Mission.Objective obj) {
        if (__Hotfix0_SetMissionInfo != null)
        {
    		__Hotfix0_SetMissionInfo.__Gen_Delegate_Imp143(this, type, obj);
    		return;
        }
        _type = type;
        _category = obj.category;
        // Acts on the shared stage, not on this item. The first call after firstload is cleared
        // sets firstload, and every later call from any item sets changeMission. For example, if
        // three items are set up in turn, the first sets firstload and the second and third set
        // changeMission.
        if (!StageControl.instance._stage.firstload)
        {
            StageControl.instance._stage.firstload = true;
        }
        else
        {
            StageControl.instance._stage.changeMission = true;
        }
        // Every icon is hidden first, so a reused cell does not keep sprites from a previous
        // mission type; each case below turns on only what it needs.
        _plus.SetActive(false);
        _spriteSingle.gameObject.SetActive(false);
        _spriteThree.SetActive(false);
        _spriteLHS.gameObject.SetActive(false);
        _spriteRHS.gameObject.SetActive(false);
        _spriteBoss.gameObject.SetActive(false);
        // JellyClear ignores obj.count and reads the global BaseHold.jellyCount instead. For
        // example, a jellyCount of 5 shows "5" and hides the check, while 0 hides the label and
        // shows the check.
        if (MissionType.JellyClear == type)
        {
            if (BaseHold.jellyCount > 0)
            {
                _labelCount.gameObject.SetActive(true);
                _labelCount.text = BaseHold.jellyCount.ToString();
                _check.SetActive(false);
            }
            else
            {
                _labelCount.gameObject.SetActive(false);
                _check.SetActive(true);
            }
        }
        else if (obj.count > 0)
        {
            _labelCount.gameObject.SetActive(true);
            _labelCount.text = obj.count.ToString();
            _check.SetActive(false);
        }
        else
        {
            _labelCount.gameObject.SetActive(false);
            _check.SetActive(true);
        }
        // Mission types not listed here leave all icons hidden, so only the count label or check
        // is visible.
        switch (type)
        {
            case MissionType.BlockClear:
                _spriteSingle.gameObject.SetActive(true);
                // Maps the colour category to block_01 through block_07; an unknown category gets
                // an empty sprite name, which MakePixelPerfect then sizes.
                switch (obj.category)
                {
                    case (int) Category.Yellow:
                        _spriteSingle.spriteName = "block_01";
                        break;
                    case (int) Category.Brown:
                        _spriteSingle.spriteName = "block_02";
                        break;
                    case (int) Category.Green:
                        _spriteSingle.spriteName = "block_03";
                        break;
                    case (int) Category.Blue:
                        _spriteSingle.spriteName = "block_04";
                        break;
                    case (int) Category.White:
                        _spriteSingle.spriteName = "block_05";
                        break;
                    case (int) Category.Pink:
                        _spriteSingle.spriteName = "block_06";
                        break;
                    case (int) Category.Red:
                        _spriteSingle.spriteName = "block_07";
                        break;
                    default:
                        _spriteSingle.spriteName = string.Empty;
                        break;
                }
                // MakePixelPerfect resizes the widget to the chosen sprite's own dimensions, so
                // the icon size follows the atlas art.
                _spriteSingle.MakePixelPerfect();
                break;
            case MissionType.JellyClear:
                _spriteSingle.gameObject.SetActive(true);
                _spriteSingle.spriteName = "blocks_remove_01";
                _spriteSingle.MakePixelPerfect();
                break;
            case MissionType.BossClear:
                _spriteBoss.gameObject.SetActive(true);
                // Most bosses are resized with MakePixelPerfect. Roboot and Ninja get fixed widths
                // and heights instead, and the default case changes only the sprite name, so the
                // widget keeps whatever size it had before.
                switch (obj.category)
                {
                    case (int) BossCategory.Sally:
                        _spriteBoss.spriteName = "MissionSticker_sally";
                        _spriteBoss.MakePixelPerfect();
                        break;
                    case (int) BossCategory.Brown:
                        _spriteBoss.spriteName = "MissionSticker_brown";
                        _spriteBoss.MakePixelPerfect();
                        break;
                    case (int) BossCategory.Edward:
                        _spriteBoss.spriteName = "MissionSticker_leonard";
                        _spriteBoss.MakePixelPerfect();
                        break;
                    case (int) BossCategory.Moon:
                        _spriteBoss.spriteName = "MissionSticker_moon";
                        _spriteBoss.MakePixelPerfect();
                        break;
                    case (int) BossCategory.Cony:
                        _spriteBoss.spriteName = "MissionSticker_cony";
                        _spriteBoss.MakePixelPerfect();
                        break;
                    case (int) BossCategory.Star:
                        _spriteBoss.spriteName = "Event05_Block00";
                        _spriteBoss.MakePixelPerfect();
                        break;
                    case (int) BossCategory.Roboot:
                        _spriteBoss.spriteName = "Misstion_boss_roboot_icon";
                        _spriteBoss.width = 108;
                        _spriteBoss.height = 104;
                        break;
                    case (int) BossCategory.Ninja:
                        _spriteBoss.spriteName = "Misstion_boss_icon";
                        _spriteBoss.width = 58;
                        _spriteBoss.height = 61;
                        break;
                    default:
                        _spriteBoss.spriteName = "Event05_Block00";
                        break;
                }
                break;
            case MissionType.CakeMove:
                _spriteSingle.gameObject.SetActive(true);
                // Maps cupcake equipment items to block_key sprites; any other category gets an
                // empty name.
                switch (obj.category)
                {
                    case (int) Equipment.CupCake1:
                        _spriteSingle.spriteName = "block_key_001";
                        break;
                    case (int) Equipment.CupCake2:
                        _spriteSingle.spriteName = "block_key_002";
                        break;
                    case (int) Equipment.CupCake3:
                        _spriteSingle.spriteName = "block_key_003";
                        break;
                    default:
                        _spriteSingle.spriteName = string.Empty;
                        break;
                }
                _spriteSingle.MakePixelPerfect();
                break;
            case MissionType.EggClear:
                _spriteSingle.gameObject.SetActive(true);
                // Maps egg kinds to their sprites; other categories get an empty name.
                switch (obj.category)
                {
                    case (int) Egg.EGG_CATEGORY.SALLY:
                        _spriteSingle.spriteName = "EggSally";
                        break;
                    case (int) Egg.EGG_CATEGORY.EDWARD:
                        _spriteSingle.spriteName = "EggEdward";
                        break;
                    case (int) Egg.EGG_CATEGORY.LEONARD:
                        _spriteSingle.spriteName = "EggLeonard";
                        break;
                    default:
                        _spriteSingle.spriteName = string.Empty;
                        break;
                }
                _spriteSingle.MakePixelPerfect();
                break;
            // This switch has no default, so an unlisted hyper category leaves every icon hidden.
            // Only the Four case calls MakePixelPerfect; the other cases keep the widget's current
            // size.
            case MissionType.HyperClear:
                switch (obj.category)
                {
                    case (int) HyperCategory.Four:
                        _spriteSingle.gameObject.SetActive(true);
                        _spriteSingle.spriteName = "block_stripes";
                        _spriteSingle.MakePixelPerfect();
                        break;
                    // The T pattern uses the prebuilt three-block group instead of a single sprite
                    // name.
                    case (int) HyperCategory.T:
                        _spriteThree.SetActive(true);
                        break;
                    case (int) HyperCategory.I:
                        _spriteSingle.gameObject.SetActive(true);
                        _spriteSingle.spriteName = "block_item_rainbow";
                        break;
                    // The Comb cases show a pair of icons joined by _plus: the left and right
                    // sprites name the two pieces that are combined.
                    case (int) HyperCategory.CombFF:
                        _plus.SetActive(true);
                        _spriteLHS.gameObject.SetActive(true);
                        _spriteRHS.gameObject.SetActive(true);
                        _spriteLHS.spriteName = "block_stripes";
                        _spriteRHS.spriteName = "block_stripes";
                        break;
                    case (int) HyperCategory.CombFT:
                        _plus.SetActive(true);
                        _spriteLHS.gameObject.SetActive(true);
                        _spriteRHS.gameObject.SetActive(true);
                        _spriteLHS.spriteName = "block_stripes";
                        // LevelStartPopup.ltx is a static sprite name read at call time, so this
                        // icon shows whatever value it holds when SetMissionInfo runs.
                        _spriteRHS.spriteName = LevelStartPopup.ltx;
                        break;
                    case (int) HyperCategory.CombFI:
                        _plus.SetActive(true);
                        _spriteLHS.gameObject.SetActive(true);
                        _spriteRHS.gameObject.SetActive(true);
                        _spriteLHS.spriteName = "block_stripes";
                        _spriteRHS.spriteName = "block_item_rainbow";
                        break;
                    case (int) HyperCategory.CombLX:
                        _plus.SetActive(true);
                        _spriteLHS.gameObject.SetActive(true);
                        _spriteRHS.gameObject.SetActive(true);
                        _spriteLHS.spriteName = LevelStartPopup.ltx;
                        _spriteRHS.spriteName = LevelStartPopup.ltx;
                        break;
                    case (int) HyperCategory.CombLI:
                        _plus.SetActive(true);
                        _spriteLHS.gameObject.SetActive(true);
                        _spriteRHS.gameObject.SetActive(true);
                        _spriteLHS.spriteName = LevelStartPopup.ltx;
                        _spriteRHS.spriteName = "block_item_rainbow";
                        break;
                    case (int) HyperCategory.CombII:
                        _plus.SetActive(true);
                        _spriteLHS.gameObject.SetActive(true);
                        _spriteRHS.gameObject.SetActive(true);
                        _spriteLHS.spriteName = "block_item_rainbow";
                        _spriteRHS.spriteName = "block_item_rainbow";
                        break;
                }
                break;
            // The sprite name is built by appending the category to the prefix. For example,
            // category 3 gives "Event05_Block03", but category 12 gives "Event05_Block012". The
            // count label and check are hidden here whatever the count branch chose above, and the
            // sprite is not resized.
            case MissionType.Collect:
                _spriteSingle.gameObject.SetActive(true);
                _spriteSingle.spriteName = "Event05_Block0" + obj.category;
                _labelCount.gameObject.SetActive(false);
                _check.SetActive(false);
                break;
        }
    }
}
