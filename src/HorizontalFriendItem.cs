/*
 * Shows one friend's photo in a UITexture: SetFriendInfo stores the id and photo URL, resets the
 * texture to the default, then hands the UITexture to DownLoadUrl to fill from the URL.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
public class HorizontalFriendItem : MonoBehaviour
{
    public UITexture _photo;

    public Texture2D _defaultTexture;

    private string _photoUrl = string.Empty;

    private string _mid = string.Empty;

    private void Start()
    {
    }

    private void OnDestroy()
    {
        this._photo = null;
    }

    public void SetFriendInfo(string mid, string photoUrl)
    {
        Logger.Log("mid = " + mid + ", photoUrl = " + photoUrl);
        this._mid = mid;
        this._photoUrl = photoUrl;
        this.SetDefaultTexture();
        this.DownloadPhoto();
    }

    public void DownloadPhoto()
    {
        // An empty URL starts no download, leaving the current texture in place.
        if (this._photoUrl == string.Empty)
        {
            return;
        }
        DownLoadUrl.instance.Download(this._photo, this._photoUrl, this._mid);
    }

    private void SetDefaultTexture()
    {
        if (this._photo)
        {
            Texture mainTexture = this._photo.mainTexture;
            // Only a current texture with an empty name is destroyed and replaced by the default;
            // a texture with a name is left untouched.
            if (mainTexture && mainTexture.name.Length == 0)
            {
                UnityEngine.Object.Destroy(mainTexture);
                if (this._defaultTexture)
                {
                    this._photo.mainTexture = this._defaultTexture;
                }
            }
        }
    }

    public void OnButtonClickedFriend()
    {
        Logger.Log("OnButtonClickedFriend");
    }
}
