/*
 * Sets up one of two list entries, the James variant or the Brown variant. SetContents picks which
 * object tree is shown, moves the button, and places the label and image for the current language.
 * SetPeriod and OnButtonClicked read the _isJames flag that SetContents stores, so SetContents
 * must run first. The James button either sends REQ_V180_AlreadyGiftRecvFriends or starts the
 * login through LineSDKController. The Brown button asks for confirmation before sending
 * REQ_V180_BuyHeartSubscription.
 */
using UnityEngine;

public class ContentsScrollItem : LPUIListItem 
{
    [SerializeField]
    private GameObject _james;
    [SerializeField]
    private GameObject _brown;
    [SerializeField]
    private GameObject _jamesImage;
    [SerializeField]
    private GameObject _jamesLabel;
    [SerializeField]
    private GameObject _brownImage;
    [SerializeField]
    private GameObject _brownLabel;
    [SerializeField]
    private UILabel _jamesPeriod;
    [SerializeField]
    private UILabel _brownPeriod;
    [SerializeField]
    private UILabel _prevCost;
    [SerializeField]
    private UILabel _newCost;
    [SerializeField]
    private GameObject _button;
    [SerializeField]
    private GameObject _sale;

    /// <summary>
    /// Set by SetContents and read by SetPeriod and OnButtonClicked. It stays false until
    /// SetContents runs, so an unset item behaves as the Brown variant.
    /// </summary>
    private bool _isJames;
    /// <summary>
    /// Indices 0 to 4 hold the James positions and 5 to 9 the Brown positions, each in the order
    /// Korean, Japanese, English, Chinese, Thai, and _imagePostion uses the same layout. Both
    /// arrays need at least ten entries.
    /// </summary>
    [SerializeField]
    private Vector3[] _labelPostion;
    [SerializeField]
    private Vector3[] _imagePostion;



    public void SetContents(bool isJames)
    {
        _isJames = isJames;

        _james.SetActive(isJames);
        _brown.SetActive(!isJames);

        // The sale marker is shown only for the Brown variant.
        _sale.SetActive(!isJames);

        if(_isJames)
        {
            // The button sits at (0, -175) for James and at (22, -146) for Brown.
            _button.transform.localPosition = new Vector3(0f, -175f, 0f);

            // Any language other than these five leaves the label and image at whatever position
            // they already had.
            switch (LPLocalization.LPLanguage)
            {
                case SystemLanguage.Korean:
                    _jamesLabel.transform.localPosition = _labelPostion[0];
                    _jamesImage.transform.localPosition = _imagePostion[0];
                break;

                case SystemLanguage.Japanese:
                    _jamesLabel.transform.localPosition = _labelPostion[1];
                    _jamesImage.transform.localPosition = _imagePostion[1];
                break;

                case SystemLanguage.English:
                    _jamesLabel.transform.localPosition = _labelPostion[2];
                    _jamesImage.transform.localPosition = _imagePostion[2];
                break;

                case SystemLanguage.Chinese:
                    _jamesLabel.transform.localPosition = _labelPostion[3];
                    _jamesImage.transform.localPosition = _imagePostion[3];
                break;

                case SystemLanguage.Thai:
                    _jamesLabel.transform.localPosition = _labelPostion[4];
                    _jamesImage.transform.localPosition = _imagePostion[4];
                break;
            }
        }
        else
        {
            _button.transform.localPosition = new Vector3(22f, -146f, 0f);

            // Brown indices are the James index plus five, so Japanese uses entry 6 of both
            // arrays.
            switch (LPLocalization.LPLanguage)
            {
                case SystemLanguage.Korean:
                    _brownLabel.transform.localPosition = _labelPostion[5];
                    _brownImage.transform.localPosition = _imagePostion[5];
                break;

                case SystemLanguage.Japanese:
                    _brownLabel.transform.localPosition = _labelPostion[6];
                    _brownImage.transform.localPosition = _imagePostion[6];
                break;

                case SystemLanguage.English:
                    _brownLabel.transform.localPosition = _labelPostion[7];
                    _brownImage.transform.localPosition = _imagePostion[7];
                break;

                case SystemLanguage.Chinese:
                    _brownLabel.transform.localPosition = _labelPostion[8];
                    _brownImage.transform.localPosition = _imagePostion[8];
                break;

                case SystemLanguage.Thai:
                    _brownLabel.transform.localPosition = _labelPostion[9];
                    _brownImage.transform.localPosition = _imagePostion[9];
                break;
            }
        }
    }

    public void SetPeriod(System.DateTime start, System.DateTime end)
    {
        // The localized format receives five arguments in this order: start year, start month,
        // start day, end month, end day.
        string periodStr = string.Format(Localization.Get("lb_james_period"), start.Year, start.Month, start.Day, end.Month, end.Day);

        if (_isJames)
        {
            _jamesPeriod.text = periodStr;
        }
        else
        {
            _brownPeriod.text = periodStr;
        }
    }

    public void SetCost(int prev, int cost)
    {
        _prevCost.text = prev.ToString();
        _newCost.text = cost.ToString();
    }

    private void OnDestroy()
    {
        _james = null;
        _brown = null;
        _jamesImage = null;
        _jamesLabel = null;
        _brownImage = null;
        _brownLabel = null;
        _jamesPeriod = null;
        _brownPeriod = null;
        _prevCost = null;
        _newCost = null;
        _button = null;
        _sale = null;
        _labelPostion = null;
        _imagePostion = null;
    }

    public void OnButtonClicked()
    {
        Speaker.instance.Play(SoundTags.LB_FX_COMMON_OK);

        if (_isJames)
        {
            // When lineLogin is set the request goes out at once. Otherwise only the login is
            // started, and this click sends no request.
            if (LPCommon.instance.lineLogin)
            {
                REQ_V180_AlreadyGiftRecvFriends req = new REQ_V180_AlreadyGiftRecvFriends();
                NetworkController.instance.HttpAsyncCall(req, true, false, -1);
            }
            else
            {
                LineSDKController.instance.LeadLineLogin();
            }
        }
        else
        {
            // The purchase request is sent from the callback passed to ShowOkay, not directly on
            // this click.
            LPCommonDialog.ShowOkay(Localization.Get("lb_brown_ask_purchase"), () =>
            {
                REQ_V180_BuyHeartSubscription req = new REQ_V180_BuyHeartSubscription();
                NetworkController.instance.HttpAsyncCall(req, true, false, -1);
            });        
        }
    }
}
