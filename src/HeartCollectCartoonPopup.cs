/*
 * Plays heart fly-to-target animations with iTween on a popup that then closes itself. ShowPopup
 * hides every heart object first. PlayShowBag flies the single _itemHeart to a target and, once
 * its move starts, highlights and shows the bottom-left panel. PlayWithCount flies several hearts
 * along curved paths and highlights the top UI. Each mode closes the popup from its coroutine
 * after a fixed wait, and the iTween completion callbacks, found by method name on this game
 * object, hide and reset the hearts.
 */
using UnityEngine;
using System.Collections;

public class HeartCollectCartoonPopup : LPCommonPopup
{
    [SerializeField]
    private GameObject[] _heart;

    [SerializeField]
    private GameObject _itemHeart;

    /// <summary>
    /// Travel time of every flight; both coroutines derive their waits from it.
    /// </summary>
    private float _flyTime = 0.4f;

    public override void ShowPopup(System.Action completed = null, float completedDelay = 0, bool needDayRefresh = false, bool ignoreAnim = false)
    {
        base.ShowPopup(completed, completedDelay, needDayRefresh, ignoreAnim);

        for(int i = 0 ;i < _heart.Length ; i++)
        {
            _heart[i].SetActive(false);
        }
        _itemHeart.SetActive(false);
    }

    public void PlayShowBag(Vector3 startGlobalPos , Vector3 targetGlobalPos)
    {
        _itemHeart.transform.position = startGlobalPos;
        float delay = 0;
        _itemHeart.SetActive(true);
        delay = 0.1f;
        // Callbacks are looked up by name on this object: OnPlayStart when the move starts and
        // OnPlayFinish when it arrives.
        iTween.MoveTo(_itemHeart, iTween.Hash("position", targetGlobalPos,
                                                "time", _flyTime,
                                                "delay", delay,
                                                "onstart", "OnPlayStart",
                                                "onstarttarget", this.gameObject,
                                                "oncomplete", "OnPlayFinish",
                                                "oncompletetarget", this.gameObject,
                                                "easetype", iTween.EaseType.easeOutQuint));
    }


    public void PlayWithCount(int playCount ,Vector3 startGlPos , Vector3 tartGLPos)
    {
        float delay = 0f;
        // Stopping and then starting by string name restarts the close timer, so a second call
        // measures the wait again from now.
        this.StopCoroutine("ShowCountTopPanel");
        this.StartCoroutine("ShowCountTopPanel");
        // playCount must not exceed _heart.Length, since the hearts are indexed directly.
        for (int i = 0; i < playCount; i++)
        {
            _heart[i].transform.position = startGlPos; 
            _heart[i].SetActive(true);
           
            Vector3 direction = tartGLPos - _heart[i].transform.position;
            // distance is the straight-line length: for a 2-unit gap, the midpoint sits at 1 along
            // the line and 0.08 to the side.
            float distance = direction.magnitude;
            // This midpoint is measured from startGlPos.
            Vector3 middlePoint = _heart[i].transform.position + direction.normalized * distance * 0.5f;
            // Rotating the unit direction 90 degrees about the z axis gives its counter-clockwise
            // perpendicular in the x-y plane, so the path bows to that side by 4% of the distance.
            float angle = 90f;
            Vector3 rotatedDireciton = Quaternion.AngleAxis(angle, Vector3.forward) * direction.normalized;
            middlePoint += rotatedDireciton * distance * 0.04f;
            Vector3[] path = new Vector3[3] { _heart[i].transform.position, middlePoint, tartGLPos };

            // The heart index is passed as the start and complete parameter so that
            // OnPlayCountFinish knows which object to hide.
            iTween.MoveTo(_heart[i], iTween.Hash("path",path,
                                                "movetopath", true,
                                                "time", _flyTime,
                                                "delay", delay,
                                                "onstart", "OnPlayCountStart",
                                                "onstarttarget", this.gameObject,
                                                 "onstartparams",i,
                                                "oncomplete", "OnPlayCountFinish",
                                                "oncompletetarget", this.gameObject,
                                                "oncompleteparams",i,
                                                "easetype", iTween.EaseType.linear));
            // Staggers the launches: heart i leaves 0.1 s after heart i-1, so the fourth leaves at
            // 0.3 s.
            delay += 0.1f;
        }
    }

    #region PlayShowBag

    private void OnPlayStart()
    {
        // Started from the iTween start callback, so the bag timer runs from the start of the move
        // rather than from the call.
        this.StopCoroutine("ShowBag");
        this.StartCoroutine("ShowBag");
    }
    private void OnPlayFinish()
    {
        // Clears particles, snaps back to the local origin and hides the heart before asking an
        // open LevelStartPopup to show its bottle.
        _itemHeart.GetComponent<ParticleEmitter>().ClearParticles();
        _itemHeart.transform.localPosition = Vector3.zero;
        _itemHeart.SetActive(false);

        if (PopupManager.instance.IsPopupShown<LevelStartPopup>())
        {
            PopupManager.instance.GetPopup<LevelStartPopup>().ShowBottle();
        }
    }

    #endregion

    #region PlayWithCount

    private void OnPlayCountStart(int idx)
    {

    }

    private void OnPlayCountFinish(int idx)
    {
        GameObject go = _heart[idx];
        go.GetComponent<ParticleEmitter>().ClearParticles();
        go.SetActive(false);
    }

    private IEnumerator ShowCountTopPanel()
    {
        LobbyUIControl.instance._topUI.SetHighLight(true);
        // Covers the largest stagger plus one flight. With 5 hearts the wait is 0.4 + 0.5 = 0.9 s,
        // and the last heart ends at 0.8 s. The wait uses _heart.Length, not playCount.
        var waitTime = _flyTime + 0.1f * _heart.Length;
        yield return new WaitForSeconds(waitTime);
        LobbyUIControl.instance._topUI.SetHighLight(false);
        OnClosePopupButtonClicked();
    }

    #endregion
    private IEnumerator ShowBag()
    {
        NewLeftBottomPanel.instance.SetHighLight(true);
        NewLeftBottomPanel.instance.Show(true);
        // Waits one flight time, matching the move that began with OnPlayStart, before closing.
        yield return new WaitForSeconds(_flyTime);
        NewLeftBottomPanel.instance.SetHighLight(false);
        OnClosePopupButtonClicked();
    }

}
