/*
 * Row in the play ranking list. It wraps a name label, an animated score counter, a photo and a
 * check toggle behind properties. SetPhoto stores the mid and URL, resets the photo texture and
 * starts the download.
 */
using UnityEngine;

public class PlayRankingListItem : MonoBehaviour
{
    /// <summary>
    /// This hides the inherited Object.name, so reading or writing name on this type goes to the
    /// label, not the GameObject name.
    /// </summary>
    public string name
    {
        get
        {
            return _name.text;
        }

        set
        {
            _name.text = value;
        }
    }

    public int score
    {
        get
        {
            // Parses the counter's displayed text, so it throws if that text isn't a plain
            // integer.
            return System.Convert.ToInt32(_score.text);
        }

        set
        {
            // Setting the score always animates the counter up from 0 to the value.
            _score.Count(0, value, 0.8f, 0.6f);
        }
    }

    public UITexture photo
    {
        get
        {
            return _photo;
        }
    }

    public string mid
    {
        get
        {
            return _mid;
        }
    }

    public bool isChecked
    {
        get
        {
            return _toogle.isChecked;
        }
    }

    [SerializeField]
    public UILabel _name;

    [SerializeField]
    private Counter _score;

    [SerializeField]
    private UITexture _photo;

    public Texture2D _defaultTexture;

    private string _photoUrl;
    private string _mid;

    [SerializeField]
    private UIToggle _toogle;

    public PlayRankingListItem()
    {
        _photoUrl = string.Empty;
        _mid = string.Empty;
    }

    public void OnDestroy()
    {
        _photo = null;
        _photoUrl = string.Empty;
        _mid = string.Empty;
    }

    public void SetDefaultTexture()
    {
        if (_photo)
        {
            var texture = _photo.mainTexture;

            // Only a texture with an empty name is destroyed and swapped for the default. Named
            // textures stay.
            if (texture && texture.name.Length == 0)
            {
                Destroy(texture);

                if (_defaultTexture)
                {
                    _photo.mainTexture = _defaultTexture;
                }
            }
        }
    }

    public void SetPhoto(string mid, string photoUrl)
    {
        _mid = mid;
        _photoUrl = photoUrl;
        SetDefaultTexture();
        
        // An empty URL leaves the texture chosen by SetDefaultTexture.
        if (_photoUrl != string.Empty)
            DownLoadUrl.instance.Download(_photo, _photoUrl, _mid);
    }
}
