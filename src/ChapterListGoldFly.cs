/*
 * Flies a gold object along a three-point iTween curve from a given world position to a target
 * object. When the flight ends, the object is hidden and reset, and the chapter list is asked to
 * show its bear animation. Awake publishes a static instance so other code can call Play, and
 * hides the flyer until then.
 */
using UnityEngine;
using XLua;

public class ChapterListGoldFly : MonoBehaviour
{
    [SerializeField]
    private GameObject _targetTo;
    [SerializeField]
    private GameObject _fly;
    public static ChapterListGoldFly instance;
    private float _flyTime = 0.5f;
    private float _flyDelay = 0.5f;

    [HotFix]
    public ChapterListGoldFly()
    {
    }

    [HotFix]
    private void Awake()
    {
        instance = this;
        this._fly.SetActive(false);
    }

    [HotFix]
    private void OnPlayFinish()
    {
        // The tail particles are cleared before hiding, so no trail carries into the next flight.
        this._fly.transform.Find("Tail").GetComponent<ParticleEmitter>().ClearParticles();
        this._fly.SetActive(false);
        this._fly.transform.localPosition = Vector3.zero;
        if (ChapterList.instance)
        {
            ChapterList.instance.ShowBearGetAnimation();
        }
    }

    [HotFix]
    private void OnPlayStart()
    {
    }

    [HotFix]
    public void Play(Vector3 targetFromGlobalPos)
    {
        this._fly.transform.position = targetFromGlobalPos;
        this._fly.SetActive(true);
        Vector3 position = this._targetTo.transform.position;
        // The control point takes 70% of the target's x and 70% of the start's y, with z at 0. For
        // example, a start of (10,5,0) and a target of (20,0,0) give (14,3.5,0).
        float controlX = position.x * 0.7f;
        float controlY = targetFromGlobalPos.y * 0.7f;
        Vector3 controlPoint = new Vector3(controlX, controlY, 0f);
        Vector3[] pathData = new Vector3[] { targetFromGlobalPos, controlPoint, this._targetTo.transform.position };
        // After a 0.5 s delay and a 0.5 s eased flight, iTween calls OnPlayStart and OnPlayFinish
        // by name on this object.
        iTween.MoveTo(this._fly, iTween.Hash(new object[] { "path", pathData, "movetopath", true, 
            "time", this._flyTime, "delay", this._flyDelay, "onstart", "OnPlayStart", "onstarttarget", base.gameObject, 
            "oncomplete", "OnPlayFinish", "oncompletetarget", base.gameObject, "easetype", iTween.EaseType.easeInSine
     }));
    }

    [HotFix]
    private void Start()
    {
        if (UITools.isIphoneX)
        {
            UITools.RestrictForIphoneXBottom(base.transform);
        }
    }
}
