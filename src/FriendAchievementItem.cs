/*
 * A list row for a friend's achievement. SetInfo keeps the data and shows its name and icon.
 */
using UnityEngine;
using JetBrains.Annotations;

public class FriendAchievementItem : LPUIListItem {

    [UsedImplicitly]
    [SerializeField]
    private UILabel _name;

    [UsedImplicitly]
    [SerializeField]
    private UISprite _icon;

    [UsedImplicitly]
    [SerializeField]
    private UISprite _starBG;

    private RES_ShowAchievementData _data;

    void OnDestroy()
    {

    }

    public void SetInfo(RES_ShowAchievementData data)
    {
        _data = data;
        _name.text = _data.name;
        _icon.spriteName = _data.imageName;
        // The star background is named from the star level, so level 2 shows "star2".
        _starBG.spriteName = string.Format("star{0}", _data.completeStarLv);
    }

}
