/*
 * Fills one activity page from an ActivityInfo: title, date range, content text, a downloaded
 * background image and, for some activity types, a progress bar. Each section is shown or hidden
 * by whether its data is present.
 */
using UnityEngine;
using System;
using RENVIVIA;

public class ActivityItem : LPPageViewItem
{
    public UILabel _ActivityTitle;
    public UILabel _ActivityTimeTitle;
    public GameObject _ActivityTimeTitleBG;
    public UILabel _ActivityInfoTitle;
    public GameObject _ActivityInfoTitleBG;
    [SerializeField]
    private UISlider _progressBar;
    public UILabel _progressLabel;
    public UISprite _progressBG;
    public GameObject _progressContainer;
    public ActivityInfo activityData;

    [SerializeField]
    private UITexture             _texture;
    private string bgBottonName = "active_buttonbg_bottom_";
    private string bgTopName    = "active_buttonbg_top_";
    private string modifiedName = "active_modified_";
    private static Action akc;

    public void SetInfo(ActivityInfo data)
    {
        activityData = data;
        // Each text section is hidden when its value is the empty string.
        if (data.getName() != string.Empty)
        {
            this._ActivityTitle.gameObject.SetActive(true);
            this._ActivityTitle.text = data.getName();
        }
        else
        {
            this._ActivityTitle.gameObject.SetActive(false);
        }

        // A start time of -1 means no dates, and the end time is read only when a start time
        // exists. The date format receives six values: start year, month and day, then end year,
        // month and day.
        if (data.getStartTime() != -1)
        {
            this._ActivityTimeTitleBG.gameObject.SetActive(true);
            int startYear = TimeManager.GetYears(data.getStartTime());
            int startMonth = TimeManager.GetMonth(data.getStartTime());
            int startDay = TimeManager.GetDays(data.getStartTime());

            int endYear = TimeManager.GetYears(data.getEndTime());
            int endMonth = TimeManager.GetMonth(data.getEndTime());
            int endDay = TimeManager.GetDays(data.getEndTime());

            this._ActivityTimeTitle.text = Localization.Get("lb_activity_time") + ":" + string.Format(Localization.Get("lb_msg_date_ymd"), startYear, startMonth, startDay, endYear, endMonth, endDay);
        }
        else
        {
            this._ActivityTimeTitleBG.gameObject.SetActive(false);
        }

        if (data.getContent() != string.Empty)
        {
            this._ActivityInfoTitleBG.gameObject.SetActive(true);
            this._ActivityInfoTitle.text = data.getContent();
        }
        else
        {
            this._ActivityInfoTitleBG.gameObject.SetActive(false);
        }

        // Clears the texture before any download, so a previous image does not stay visible while
        // the new one loads or when there is none.
        _texture.mainTexture = null;

        if(data.getBackgroundID() != string.Empty && data.getBackgroundID() != null)
        {
            this._texture.gameObject.SetActive(true);
            // The image path is the background id plus ".png"; for example, id "a1" requests
            // "a1.png".
            string _path  = string.Format("{0}.png", data.getBackgroundID());
            AsyncImageDownload.Instance.SetAsyncImage(_path, this._texture, () => 
            {
            });           
        }
        else
        {
            this._texture.gameObject.SetActive(false);
        }

        _progressBar.foregroundWidget = _progressBG;

        // Types 1, 2 and 3 show progress as progress over target, for example 3/5 = 0.6. The label
        // caps the count at the target, so progress 7 with target 5 reads "5/5".
        if (activityData.getType() == 1 || activityData.getType() == 2 || activityData.getType() == 3)
        {
            _progressContainer.gameObject.SetActive(true);
            _progressBar.value = (float)activityData.getProgress() / activityData.getTypeValue();
            _progressLabel.text = (activityData.getProgress() <= activityData.getTypeValue() ? activityData.getProgress() : activityData.getTypeValue()) + "/" + activityData.getTypeValue();
        }
        else
        {
            _progressContainer.gameObject.SetActive(false);
        }
    }

    public void OnReadButtonClick()
    {
    }

    public void setReadState(bool State)
    {
    }

    public void setHotState(bool State)
    {
    }

    public void SetReadInfoShow()
    {
    }

    public void ShowActivitysInfoPopup()
    {
    }
}
