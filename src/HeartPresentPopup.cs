/*
 * Animates a heart refill present. InitPopup puts _brown and _heartIcon back to fixed start
 * positions and hides them, ShowBrownAni slides _brown in, and the close button plays the heart
 * animation before refilling hearts and closing. _isClosing keeps a second close tap from starting
 * another animation until the coroutine finishes, and lobby input stays disabled for that whole
 * time.
 */
using System.Collections;
using UnityEngine;

public class HeartPresentPopup : LPCommonPopup
{
    public UISprite _heartIcon;

    public GameObject _brown;

    private bool _isClosing;

    public override void OnDestroy()
    {
        base.OnDestroy();
        _heartIcon = null;
        _brown = null;

    }

    public void InitPopup()
    {
        Logger.Log("HeartPresentPopup InitPopup");
        _isClosing = false;

        // Start point for ShowBrownAni, which moves _brown from x 500 to x 14 at the same height.
        _brown.transform.localPosition = new Vector3(500, 204, 0);
        _brown.SetActive(false);

        // Stopping the animation and restoring scale, position and fully opaque colour undoes
        // whatever the previous heart animation left behind.
        _heartIcon.gameObject.GetComponent<Animation>().Stop();
        _heartIcon.transform.localScale = Vector3.one;
        _heartIcon.transform.localPosition = new Vector3(0, -87, 0);
        _heartIcon.color = new Color(1f, 1f, 1f, 1f);
        _heartIcon.gameObject.SetActive(false);

    }

    public void ShowBrownAni()
    {
        _brown.SetActive(true);

        AnimatePosition.Do(_brown,
            EZAnimation.ANIM_MODE.To,
            new Vector3(14, 204, 0),
            EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ExpoOut),
            0.6f, 0.2f,
            s =>
            {
                // sound

               Speaker.instance.Play(SoundTags.IG_FX_CART);

            },
            null);
    }
    #region HeartAni
    public void OnCloseButtonClicked()
    {
        if (_isClosing)
            return;
        // The flag and the input lock are both undone only at the end of ShowHeartAni.
        _isClosing = true;
        LobbyUIControl.instance.SetInputEnabled(false);

        this.StartCoroutine(ShowHeartAni());
    }


    public IEnumerator ShowHeartAni()
    {

        Speaker.instance.Play(SoundTags.IG_FX_HEARTCHARGE);
        _heartIcon.gameObject.SetActive(true);
        _heartIcon.gameObject.GetComponent<Animation>().Play();
        var time = _heartIcon.gameObject.GetComponent<Animation>().clip.length;

        // Waiting the clip length skips most polling; the loop below then checks each frame in
        // case the animation is still playing.
        yield return new WaitForSeconds(time);

        while (true)
        {
            if (!_heartIcon.gameObject.GetComponent<Animation>().isPlaying)
            {
                // The hearts are refilled only after the animation finishes.
                LPCommon.instance.SetHeart(false, false, LPCommon.MAX_HEART_COUNT);

                yield return new WaitForSeconds(0.1f);

                LobbyUIControl.instance.SetInputEnabled(true);

                // _isClosing is reset after the close so a later close tap is handled again.
                base.OnClosePopupButtonClicked();
                _isClosing = false;
                yield break;
            }

            yield return null;
        }
    }
    #endregion
}
