/*
 * Holds the open state of the lobby's bottom panel and shows an achievement count badge. Its
 * toggle mirrors NewLeftBottomPanel: opening it collapses that panel through the static instance
 * set in Awake. Start puts it in the hidden state.
 */
using UnityEngine;

public class NewLobbyBottomPanel : MonoBehaviour 
{
    [SerializeField] UILabel _achievementCount;
    [SerializeField] GameObject _achievementContainer;
    public static NewLobbyBottomPanel instance { get; private set; }
    public LPFunctionIcon[] functionIcons;
    private bool isShow = false;

    private void Awake()
    {
        instance = this;
    }

    void Start() 
    {
        Hide(false);
    }

    public void SetAchievementCount(int count)
    {
        // Zero or a negative count hides the badge container instead of showing a number.
        if (count > 0)
        {
            _achievementContainer.SetActive(true);
            _achievementCount.text = count.ToString();
        }
        else
        {
            _achievementContainer.SetActive(false);
        }
    }

    public void OnOpenCloseBtnClicked()
    {
        if (isShow)
        {
            Hide(true);
        }
        else
        {
            Show(true);
            // Only opening touches the left panel; closing this one leaves that menu as it is.
            if (NewLeftBottomPanel.instance.GetIsShow())
                NewLeftBottomPanel.instance.Hide(true);
        }
    }

    public void Show(bool useTween)
    {
        isShow = true;
    }

    public void Hide(bool useTween)
    {
        if (!useTween)
        {
            OnHideTweenComplete();
        }

        isShow = false;
    }

    void OnHideTweenComplete()
    {
    }

    public void LateUpdate()
    {
    }

    public bool GetIsShow()
    {
        return isShow;
    }

    public Vector3 GetCloseBtnPostion()
    {
        return new Vector3(0, 0, 0);
    }

    public void SetMonthCardBtnShow(bool isShow)
    {
    }

    public bool GetMonthCardBtnShow()
    {
        return false;
    }
}
