using UnityEngine;


/// <summary>
/// 主界面关卡奖励icon显示的类 ===
/// </summary>
public class HorizontalReward : MonoBehaviour
{
    public UISprite _rewardItem;
    public UILabel _rewardCount;
    public Transform _rotate;

    public UIWidget _widget = null;


    public void OnDestroy()
    {
        _rewardItem = null;
        _rewardCount = null;
        _rotate = null;
        _widget = null;
    }

    //set the reward hints those are displayed at the lobby scene
    public void SetLevelReward(uint rewardType, uint rewardAmount, GameMode mod, bool isLeft)
    {
        _rewardItem.spriteName = ItemUtils.GetSpriteNameByRewardType((CommonRewardType)rewardType);
        _rewardCount.text = "x" + rewardAmount.ToString();

        // The left variant mirrors the reward to x = -81 and flips the arrow by 180 degrees.
        if (isLeft)
        {
            //reset the position...
            gameObject.transform.localPosition = new Vector3(-81, 12, 0);

            _rotate.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(81, 12, 0);

            _rotate.localRotation = Quaternion.identity;
        }

        // Depth 350 lies above the photo depths of 300 and below, so the reward draws over the
        // avatars.
        _widget.depth = 350;

        ParentHasChanged();
    }

    //when all the elements are adjusted by NGUI function, then call the component to change the depth of elements...
    private void ParentHasChanged()
    {
        // NGUI widgets must be told of the moved parent so their panel and depth are refreshed.
        _rewardItem.ParentHasChanged();
        _rewardCount.ParentHasChanged();
    }
}
