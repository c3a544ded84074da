/*
 * Drives the tutorial overlay: a bottom panel (_smallBase) that slides in and out, a "touch
 * screen" prompt label shown after a delay, a finger pointer animation and a level arrow.
 * ShowTutorial slides the panel up to a given Y. When that slide finishes it sets
 * _showTutorialComplete, and only after that can setting tutorialTouch to true reveal the prompt.
 * BackGroundTouch advances TutorialManager only while tutorialTouch is true, and SkipButtonClicked
 * ends the tutorial. The running show and hide animations are kept in _showAnim and _hideAnim so
 * StopAnim can halt either one before a new move starts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 教程控制层
/// </summary>
public class Tutorial_0_Control : MonoBehaviour {
	public UIButton _skipButton;					//跳过按钮
	public GameObject _arrowFinger;					//手指箭头
	public Transform  _arrowLocation;				//箭头位置
	public GameObject _smallBase;					//底板
	public UILabel _tutorialDesc;					//说明
	public UILabel _touchScreen;					//轻触屏幕标签
	public GameObject _arrowObj;					//关卡箭头提示
	[SerializeField] Animation _fingerAnimation;	//手指动画
	string[] _brownNames = { "Tutorial_Brown01", "Tutorial_Brown03", "Tutorial_Brown02" };
	static int _brownCount = 0;
	public bool ignoreLevelLimit;					//强制关卡完成计数，不增加
	//==================================================================================
	private Vector2 touchScreenPos;

	void Awake() {
		// Caches the prompt's design-time local position, so SetTouchScreenPos always offsets from
		// this value and repeated calls do not add up.
		touchScreenPos = _touchScreen.transform.localPosition;
	}

	void OnDestroy() {
		_skipButton = null;
		_arrowFinger = null;
		_arrowLocation = null;		
		_smallBase = null;
		_tutorialDesc = null;
		_touchScreen = null;
		_brownNames = null;
	}

	public void ShowBrownNormal() {
    }

    /// <summary>
    /// Started by name so that StopCoroutine("_showTouchScreen") in touchScreenVisible can cancel a
    /// reveal that is still waiting.
    /// </summary>
    IEnumerator _showTouchScreen() {
        yield return new WaitForSeconds(2.4f);
        _touchScreen.gameObject.SetActive(true);
    }

    public void touchScreenVisible(bool visible) {
		// Cancels any pending reveal first so a stale coroutine cannot show the label later. The
		// label is hidden in both branches, so with visible true it appears 2.4 s after the latest
		// request.
		StopCoroutine("_showTouchScreen");
        if (visible) {
            _touchScreen.gameObject.SetActive(false);
            StartCoroutine("_showTouchScreen");
        } else {
            _touchScreen.gameObject.SetActive(false);
        }
	}

	public bool _tutorialTouch;
	/// <summary>
	/// Setting true shows the prompt only once the show slide has finished; during the slide,
	/// ShowTutorial's completion callback applies the current value instead. Setting false hides
	/// the prompt at once.
	/// </summary>
	public bool tutorialTouch {
		get {
			return _tutorialTouch;
		}
		set {
			_tutorialTouch = value;
			if(_tutorialTouch) {
				if(_showTutorialComplete) {
					touchScreenVisible(_tutorialTouch);
				}
			} else {
				touchScreenVisible (_tutorialTouch);
			}
		}
	}

	//跳过教程
	public void SkipButtonClicked() {
		Logger.Log ("SkipButtonClicked");
		NewbieDotController.Send ("tur", "touch", "index" + TutorialManager.instance.control.tutorialNumber, "skip");
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_OK);

        // On step Outside_11, while no ShopPopup is open, CheckMoveLevel is called on every item
        // in the horizontal stage list before the tutorial ends.
        if (TutorialManager.instance.currStep == TutorialManager.TutorialStep.Outside_11 && !PopupManager.instance.IsPopupShown<ShopPopup>())
        {
            var items = HorizontalStageController.instance._scroll.mList;
            for (int i = 0, imax = items.Count; i < imax; i++)
            {
                (items[i] as HorizontalStage).CheckMoveLevel();
            }
        }

        StopAnim();
        TutorialManager.instance.control.GameTutorialEnd (false,true);
	}

	public void BackGroundTouch() {
		Logger.Log ("BackGroundTouch");
		// A tap counts only while tutorialTouch is true, and clearing it afterwards also hides the
		// prompt, so further taps do nothing until it is enabled again.
		if(tutorialTouch) {
			TutorialManager.instance.NextStep(ignoreLevelLimit);
			TutorialManager.instance.control.tutorialCheck = true;
			Speaker.instance.Play (SoundTags.LB_FX_COMMON_CLOSE);
			tutorialTouch = false;
		}
	}

	/// <summary>
	/// Activates the finger, then picks a clip and a fixed rotation and position for _arrowLocation
	/// per direction. Holding hides the arrow, and any other state stops the animation. If
	/// _fingerAnimation is unassigned, only the finger is activated.
	/// </summary>
	public void PlayFingerAnim(FingerAnimState state) {
		if (!_arrowFinger.activeSelf) {
			_arrowFinger.SetActive (true);
		}
		if (_fingerAnimation) {
			switch (state )	{
			case FingerAnimState.UpToDown:
				_fingerAnimation.Play ("UptoDown");
				_arrowLocation.gameObject.SetActive (true);
				_arrowLocation.localRotation = Quaternion.Euler (new Vector3 (0, 0, 180));
				_arrowLocation.localPosition = new Vector3 (-135, 7, 0);
				break;
			case FingerAnimState.DownToUp:
				_fingerAnimation.Play ("DownToUp");
				_arrowLocation.gameObject.SetActive (true);
				_arrowLocation.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
				_arrowLocation.localPosition = new Vector3 (-135, 100, 0);
				break;
			case FingerAnimState.LeftDown:
				_fingerAnimation.Play ("LeftDown");
				_arrowLocation.gameObject.SetActive (true);
				_arrowLocation.localRotation = Quaternion.Euler (new Vector3 (0, 0, 125));
				_arrowLocation.localPosition = new Vector3 (-114, 93, 0);
				break;
			case FingerAnimState.LeftUp:
				_fingerAnimation.Play ("LeftUp");
				_arrowLocation.gameObject.SetActive (true);
				_arrowLocation.localRotation = Quaternion.Euler (new Vector3 (0, 0, 60));
				_arrowLocation.localPosition = new Vector3 (36, 130, 0);
				break;
			case FingerAnimState.RightUp:
				_fingerAnimation.Play ("RightUp");
				_arrowLocation.gameObject.SetActive (true);
				_arrowLocation.localRotation = Quaternion.Euler (new Vector3 (0, -180, 60));
				_arrowLocation.localPosition = new Vector3 (-47, 130, 0);
				break;
			case FingerAnimState.RightDown:
				_fingerAnimation.Play ("RightDown");
				_arrowLocation.gameObject.SetActive (true);
				_arrowLocation.localRotation = Quaternion.Euler (new Vector3 (0, -180, 125));
				_arrowLocation.localPosition = new Vector3 (107, 90, 0);
				break;
			case FingerAnimState.Holding:
				_fingerAnimation.Play ("Holding");
				_arrowLocation.gameObject.SetActive (false);
				break;
			default:
				_fingerAnimation.Stop ();
				break;
			}
		}
	}

	/// <summary>
	/// The panel's shown Y, stored by ShowTutorial and used by HideTutorial as the start of its
	/// slide down.
	/// </summary>
	float _posY = -520;
	AnimatePosition _showAnim = null;
	AnimatePosition _hideAnim = null;
	public void InitTutorialControl() {		
		// _brownCount is static, so this reset is shared by every instance.
		_brownCount = 0;
		_smallBase.gameObject.SetActive (true);
    }

	public void ResetY(float value){
		// Stops running slides first so they cannot overwrite the Y set here.
		StopAnim ();

		Vector3 pos = _smallBase.transform.localPosition;
		pos.y = value;
		_smallBase.transform.localPosition = pos;
	}

	bool _showTutorialComplete = false;
	public void ShowTutorial(float posY = -520) {
		_posY = posY;
		ShowBrownNormal ();
		StopAnim ();

		// If touch is already enabled, the prompt is hidden while the panel slides in.
		if(_tutorialTouch) {
			touchScreenVisible (!_tutorialTouch);
		}

		this.gameObject.SetActive (true);		
		// The sound plays 0.4 s later and can still be cancelled with CancelShowSound.
		Invoke ("PlayShowSound", 0.4f);
		Vector3 origin = new Vector3(-10, -1000, 0);
		Vector3 target = new Vector3(-10, _posY, 0);
		float time = 0.8f;
		// Slides the panel from y -1000 to _posY over 0.8 s with BackOut easing. If tutorialTouch
		// was set true during the slide, the callback starts the prompt timer, so the prompt
		// appears 2.4 s after the slide ends.
		_showAnim = AnimatePosition.Do(_smallBase.gameObject, EZAnimation.ANIM_MODE.By, origin, target, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BackOut), time, 0, null, (anim) => {
			_showTutorialComplete = true;
			if(_touchScreen) {
				touchScreenVisible(_tutorialTouch);
				_showAnim = null;
			}
		});		
	}

	void PlayShowSound() {
		Speaker.instance.Play (SoundTags.LB_FX_COMMON_OK);
	}

	public void CancelShowSound() {
		CancelInvoke ("PlayShowSound");
	}

	public void SetArrowObj(Vector2 pos, Vector2 offset, bool isMirror = false) {
		_arrowObj.SetActive (true);
		_arrowObj.transform.position = pos + offset;
		
		if(isMirror) {
			_arrowObj.transform.rotation = Quaternion.Euler (0, 0, 180);
		} else {
			_arrowObj.transform.rotation = Quaternion.Euler (0, 0, 0);
		}
	}

	public void HideArrowObj() {
		_arrowObj.SetActive (false);
		_arrowObj.transform.rotation =Quaternion.Euler (0, 0, 0);
	}
	
	public void HideTutorial(EZAnimation.CompletionDelegate anim) {		
		// Clearing the flag means a later tutorialTouch = true will not show the prompt until the
		// next ShowTutorial slide completes.
		_showTutorialComplete = false;

		touchScreenVisible (false);
		SetTouchScreenPos(Vector2.zero);
		
		_arrowFinger.gameObject.SetActive (false);
		_arrowObj.SetActive (false);

		// With a callback, the panel slides from _posY to -1000 over 0.4 s and the callback
		// decides what happens next. With null, the panel snaps down and the object is deactivated
		// at once.
		if(anim != null) {
			Vector3 origin = new Vector3(-10, _posY, 0);
			Vector3 target = new Vector3(-10, -1000, 0);
			float time = 0.4f;
			_hideAnim = AnimatePosition.Do(_smallBase.gameObject, EZAnimation.ANIM_MODE.By, origin, target, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), time, 0, null, anim);
		} else {
			_smallBase.transform.localPosition = new Vector3(-10, -1000, 0);
			this.gameObject.SetActive (false);
			_hideAnim = null;
		}
	}
	
	public void HideTutorial(bool useAnim = true)	{
		StopAnim ();

		if(useAnim) {
			// This wrapper's callback deactivates the object once the hide slide ends.
			HideTutorial((anim) => {
				this.gameObject.SetActive (false);
				_hideAnim = null;
			});
		} else {
			HideTutorial(null);
		}	
	}

	public void HideBase() {
		StopAnim ();

		// Starts from a fixed -520 rather than _posY and deactivates only the panel, leaving this
		// object active; InitTutorialControl turns the panel back on.
		Vector3 origin = new Vector3(-10, -520, 0);
		Vector3 target = new Vector3(-10, -1000, 0);
		float time = 0.4f;		
		_hideAnim = AnimatePosition.Do(_smallBase.gameObject, EZAnimation.ANIM_MODE.By, origin, target, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), time, 0, null, anim => {
			_smallBase.gameObject.SetActive (false);
		});
	}

	public void DestroyHidePopup() {
		// The object is destroyed only after the hide slide completes; ImmediatelyHide destroys it
		// without the animation.
		HideTutorial((anim) => {
			Destroy (this.gameObject);
		});
	}

	public void ImmediatelyHide() {
		Destroy (this.gameObject);
	}

	/// <summary>
	/// 设置点击屏幕标签位置,加上默认位置的偏差
	/// </summary>
	/// <param name="offset">默认坐标偏差</param>
	public void SetTouchScreenPos(Vector2 offset) {
		_touchScreen.transform.localPosition = touchScreenPos + offset;
	}

	public void SetSkipButtonPos(Vector3 offset) {
		_skipButton.transform.localPosition = offset;
	}

	/// <summary>
	/// Only animations that are still running are stopped, and their references are kept.
	/// </summary>
	void StopAnim() {
		if(_showAnim != null && _showAnim.running) {
			_showAnim.Stop();
		}

		if(_hideAnim != null && _hideAnim.running) {
			_hideAnim.Stop();
		}
	}
}
