/*
 * Drives one collect slot: its icon and counter, a repeatable collect animation, a burst effect
 * and the switch to a finished state. Init restores the normal look on Start. PlayCollectAnim and
 * CollectAnimFinished share isCollectAnimPlaying through a timed Invoke. PlayCollectFinishAnim
 * hides the normal parts and shows collectFinishAnim.
 */
using UnityEngine;

[System.Serializable]
public class MissionCollectItem : MonoBehaviour
{

    public CollectCategory category;
    public int _category = 0;
    public UISprite sprite = null;
    public PackedSprite packedSprite = null;
    public Animator collectAnim = null;
    public GameObject collectFinishAnim = null;
    [SerializeField]
    private SpriteText count = null;
    [SerializeField]
    private ParticleSystem _baodianglow1;

    /// <summary>
    /// Set when the collect animation starts and cleared by CollectAnimFinished, which is called by
    /// name through Invoke, so renaming that method breaks the reset.
    /// </summary>
    private bool isCollectAnimPlaying = false;
    private int _test = 1;

    void Start()
    {
        Init();
    }

    public void Init()
    {
        if (collectAnim != null)
            collectAnim.gameObject.SetActive(true);

        if (packedSprite != null)
            packedSprite.gameObject.SetActive(true);

        if (collectFinishAnim)
            collectFinishAnim.SetActive(false);

    }

    public void UpdateItem(Mission.Objective item, string forceSpriteName = null)
    {
        if (sprite != null)
        {
            // A forced sprite name wins and leaves category untouched. Otherwise only eGoldPic
            // maps to a sprite, and every other category clears it.
            if (forceSpriteName != null)
            {
                sprite.spriteName = forceSpriteName;
            }
            else if (sprite != null)
            {
                category = (CollectCategory)item.category;
                switch (category)
                {
                    case CollectCategory.eGoldPic:
                        {
                            sprite.spriteName = "Event05_Block00";
                        }
                        break;
                    default:
                        {
                            sprite.spriteName = string.Empty;
                        }
                        break;
                }
            }
        }

        // The counter updates even when there is no sprite.
        if (count != null)
            count.Text = item.countForDisplay.ToString();
    }

    public void PlayCollectAnim()
    {
        if (collectAnim != null)
        {
            // A repeat collect restarts 20% into the clip and moves the reset to 2.8 s from now. A
            // first collect plays from the start with a 3.0 s timer.
            if (isCollectAnimPlaying)
            {
                collectAnim.Play("open", 0, 0.2f);

                CancelInvoke("CollectAnimFinished");
                Invoke("CollectAnimFinished", 0.8f + 2f);
            }
            else
            {
                collectAnim.enabled = true;

                isCollectAnimPlaying = true;

                collectAnim.Play("open", 0, 0);

                Invoke("CollectAnimFinished", 0.8f + 2f + 0.2f);
            }
        }
    }

    public void PlayBaodianEfeect()
    {
        if (_baodianglow1)
        {
            // Stopping first makes each call replay the effect from its beginning.
            if (_baodianglow1.isPlaying)
            {
                _baodianglow1.Stop(true);
            }
            _baodianglow1.Play(true);
        }
    }

    void CollectAnimFinished()
    {
        isCollectAnimPlaying = false;
    }

    public void PlayCollectFinishAnim()
    {

        if (collectAnim != null)
        {
            // Cancelling the pending reset stops CollectAnimFinished from firing after the
            // animator is disabled.
            if (isCollectAnimPlaying)
            {
                CancelInvoke("CollectAnimFinished");
                collectAnim.enabled = false;
            }
            collectAnim.gameObject.SetActive(false);
        }

        if (packedSprite != null)
        {
            packedSprite.gameObject.SetActive(false);
        }

        collectFinishAnim.SetActive(true);
    }
}
