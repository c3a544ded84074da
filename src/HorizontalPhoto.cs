/*
 * A profile photo widget made of a frame sprite, a placeholder sprite and a UITexture. Setting
 * isMyPhoto picks the frame sprite and fixed layout. SetPhoto clears the current texture and asks
 * SettingPopup to download the image for the stored URL and user number. Enabling the object
 * requests the download again, and disabling it clears the texture and cancels the pending request
 * through DownLoadUrl.
 */
using UnityEngine;

public class HorizontalPhoto : MonoBehaviour
{
	[SerializeField]
    private UITexture _photo;
	public UISprite _frame;

	private string _myFrame = "map_photo_me";
	private string _friendFrame = "map_photo_friend";

	private string _defaultTexture = "map_photo_noimage";

	public string _userNum = string.Empty;
	public string _url = string.Empty;

    public bool _loadWhenEnabled = false;
    public UISprite _photoSprite = null;

    static HorizontalPhoto _instance = null;
    static public HorizontalPhoto instance { get { return _instance; } }

    private bool _isMyPhoto = false;
	public bool isMyPhoto
	{
		get { return _isMyPhoto; }
		set
		{
			_isMyPhoto = value;
			// The own and friend frames use different sprites and offsets, and the photo is 80 by
			// 80 in both.
			_frame.spriteName = _isMyPhoto? _myFrame : _friendFrame;
			
			if(_isMyPhoto)
			{
				_frame.MakePixelPerfect();
				_frame.gameObject.transform.localPosition = new Vector3(9,19,0);
                _photoSprite.gameObject.transform.localPosition = new Vector3(5, 18, 0);
				_photo.gameObject.transform.localPosition = new Vector3(5,18,0);
				_photo.width = 80;
				_photo.height = 80;
			}
			else
			{
				_frame.MakePixelPerfect();
				_frame.gameObject.transform.localPosition = new Vector3(3,13,1);
                _photoSprite.gameObject.transform.localPosition = new Vector3(2, 18, 0);
				_photo.gameObject.transform.localPosition = new Vector3(2,18,0);
				_photo.width = 80;
				_photo.height = 80;
			}
		}
	}


    private bool _isDefPhoto = false;

	void Start()
    {
	}

	void OnDestroy()
	{
		_frame = null;

		_myFrame = null;
		_friendFrame = null;
		_defaultTexture = null;
	}

	//atlas내 sprite갱신할 경우 호출해줘야됨
	public void ParentHasChanged()
	{
		if(_frame != null)
		{
			_frame.ParentHasChanged();
		}

        if (_photoSprite != null)
        {
            _photoSprite.ParentHasChanged();
        }
	}

	public void SetMyPhoto()
	{
		_url = LPCommon.headUrl;
        _userNum = LPCommon.instance.user._number.ToString();
        // With no head URL, the numeric HeadID is passed as the icon string instead.
        if (string.IsNullOrEmpty(_url))
        {
            SetPhoto(_userNum, LPCommon.HeadID.ToString());
        }
        else
        {
            SetPhoto(_userNum, _url);
        }
			
		// SetPhoto resets isMyPhoto to false, so it has to be set to true after that call.
		isMyPhoto = true;
		ParentHasChanged();
	}

	public void SetPhoto(string userNumber, string frendIcon = "0")
	{
		// The old texture is cleared before the new download is requested, and the sprites are
		// refreshed last.
		isMyPhoto = false;
		_url = frendIcon;
        _userNum = userNumber;
        SetDefaultTexture();
        DownloadPhoto();
        ParentHasChanged();
	}

	public void SetDepth(int depth)
	{
        // From back to front: photo at depth+2, placeholder sprite at +3, frame at +4. For
        // example, depth 10 gives 12, 13 and 14.
        if (_photoSprite != null || _frame != null)
        {
            _frame.depth = depth + 4;
            _photoSprite.depth =depth + 3;
        }
        if(_photo != null)
            _photo.depth = depth + 2;
	}

	public void SetMyHeadIcon(int iconIndex = -1)
	{
        int iconNumber = iconIndex;
        // An iconIndex of -1 means use LPCommon.HeadID; any other value is used as given.
        if (iconIndex == -1)
        {
            iconNumber = LPCommon.HeadID;
        }
        SetPhoto(LPCommon.instance.user._number.ToString(),iconNumber.ToString());

		isMyPhoto = true;
	}

    void OnDisable()
    {
        // OnDisable also runs outside play mode, where it leaves everything as it is.
        if (Application.isPlaying == false)
            return;
        
        SetDefaultTexture();

        if (string.IsNullOrEmpty(_url))
            return;

        // The pending request for this URL and texture is cancelled only when a DownLoadUrl
        // instance exists.
        if (DownLoadUrl.instance)
            DownLoadUrl.instance.CancelDownload(_url, _photo);
    }

    void OnEnable()
    {
        DownloadPhoto();
    }

    public void DownloadPhoto( )
    {
        if (string.IsNullOrEmpty(_url))
            return;
        
        // _userNum has to parse as a long; an empty or non-numeric value makes long.Parse throw.
        SettingPopup.DownloadPhoto(_photoSprite, _photo, _url, long.Parse(this._userNum));
    }

    public void SetDefaultTexture()
    {
        Texture currTexture = _photo.mainTexture;

        if (currTexture)
        {
            // The current texture is destroyed with allowDestroyingAssets set to true and then
            // unset. After that the placeholder sprite is shown again.
            DestroyImmediate(currTexture, true);
            _photo.mainTexture = null;
        }

        if (_photoSprite)
        {
            _photoSprite.gameObject.SetActive(true);
        }
    }
}
