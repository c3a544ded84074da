/*
 * Announces a free item. SetInfo plays a sound and picks a character sprite, an item sprite and a
 * description by reward type. The popup's single button is bound in Awake to close it, so _button
 * must be assigned before Awake runs. Reward types without their own case fall back to the rainbow
 * ball presentation.
 */
using UnityEngine;
using JetBrains.Annotations;

public class FreeEquipmentPopup : LPCommonPopup
{
    [UsedImplicitly]
    [SerializeField]
    private UISprite _spriteItem;

    [UsedImplicitly]
    [SerializeField]
    private UISprite _spriteCharacter;

    [UsedImplicitly]
    [SerializeField]
    private UILabel _labelDesc;

    [UsedImplicitly]
    [SerializeField]
    private UIButton _button;

    public void OnDestory()
    {
        _spriteItem = null;
        _spriteCharacter = null;
        _labelDesc = null;
        _button = null;
    }

    [UsedImplicitly]
    public override void Awake()
    {
        base.Awake();
        // NGUI's EventDelegate.Set replaces any existing onClick handlers, so closing becomes the
        // button's only action.
        EventDelegate.Set(_button.onClick, OnClosePopupButtonClicked);
    }

	public void SetInfo(CommonRewardType type)
    {
        Speaker.instance.Play(SoundTags.IG_FX_SHOW_FREE_EQUIP_POPUP);

        switch (type)
        {
            // The first three types each have their own text. The five cases from five extra moves
            // through magic hand share the everyday-level text.
            case CommonRewardType.CRT_ADDMOVE_THREE :
                _spriteCharacter.spriteName = "Moon_friendsfighting";
                _spriteItem.spriteName = "move3";
                _labelDesc.text = Localization.Get("game_free_item_move");
                break;

            case CommonRewardType.CRT_MIX_BALL :
                _spriteCharacter.spriteName = "Cony_friendsfighting";
                _spriteItem.spriteName = "mixball";
                _labelDesc.text = Localization.Get("game_free_item_mixball");
                break;

            case CommonRewardType.CRT_RAINBOW_BALL :
                _spriteCharacter.spriteName = "Brown_friendsfighting";
                _spriteItem.spriteName = "rainbow";
                _labelDesc.text = Localization.Get("game_free_item_rainbow");
                break;

            case CommonRewardType.CRT_ADDMOVE_FIVE:
                _spriteCharacter.spriteName = "Moon_friendsfighting";
                _spriteItem.spriteName = "move5";
                _labelDesc.text = Localization.Get("game_free_item_everyday_level");
                break;

            case CommonRewardType.CRT_HAMMER:
                _spriteCharacter.spriteName = "Cony_friendsfighting";
                _spriteItem.spriteName = "hammer";
                _labelDesc.text = Localization.Get("game_free_item_everyday_level");
                break;

            case CommonRewardType.CRT_REFRESH:
                _spriteCharacter.spriteName = "Brown_friendsfighting";
                _spriteItem.spriteName = "refresh";
                _labelDesc.text = Localization.Get("game_free_item_everyday_level");
                break;

            case CommonRewardType.CRT_MAGICSTICK:
                _spriteCharacter.spriteName = "Moon_friendsfighting";
                _spriteItem.spriteName = "magicstick";
                _labelDesc.text = Localization.Get("game_free_item_everyday_level");
                break;

            case CommonRewardType.CRT_MAGIC_HAND:
                _spriteCharacter.spriteName = "Cony_friendsfighting";
                _spriteItem.spriteName = "magicglove";
                _labelDesc.text = Localization.Get("game_free_item_everyday_level");
                break;

            // Unlisted types look exactly like the rainbow ball case.
            default:
                _spriteCharacter.spriteName = "Brown_friendsfighting";
                _spriteItem.spriteName = "rainbow";
                _labelDesc.text = Localization.Get("game_free_item_rainbow");
                break;
        }

        // After the sprite names change, each widget is resized to its new sprite's native size.
        _spriteItem.MakePixelPerfect();
        _spriteCharacter.MakePixelPerfect();
    }
}
