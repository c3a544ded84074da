/*
 * Shows a sprite whose frame follows a charge level clamped to 0..MaxState, with side effects
 * chosen by the value written to charge. Writing 0 resets every visual through Init, while 1, 2 or
 * 3 briefly swaps the sprite for one of three effect animators. The sun-shine coroutine plays a
 * sound and reveals the sun, keeping Jewel.readyCount raised while it runs. Init also hides the
 * rain and lightning sprites and clears their completion delegates. UpdateSize scales the whole
 * anchor slightly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XLua;

public class Weather : MonoBehaviour {
	[SerializeField] private GameObject _anchor;
	[SerializeField] private PackedSprite _sprite;
	[SerializeField] private PackedSprite _lightning;
	[SerializeField] private PackedSprite _rain;
	[SerializeField] private GameObject _sun;
	[SerializeField] private Animation _sunShine;
	[SerializeField] private Animator[] _tangGuoEffects;

	/// <summary>
	/// Starts at -1 so the first write of any frame, including 0, passes the equality guard and
	/// reaches SetFrame.
	/// </summary>
	private int _curFrame = -1;

	public int curFrame {
		get{
			return _curFrame;
		}
		set{
			// Skips SetFrame when the frame is unchanged.
			if(_curFrame == value)
				return;
			_curFrame = value;
			_sprite.SetFrame(0, _curFrame);
		}
	}

	public const int MaxState = 3;
	private int _charge;

	public int charge {
		get{
			return _charge;
		}
		set{
			// Example: writing 5 plays no effect, is clamped to 3, leaves the frame unchanged and
			// makes isFullCharged true; writing -1 is clamped to 0 but does not call Init.
			_charge = value;
			if(_charge == 0) {
				Init();
			}else if(_charge == 1) {
				PlayTangGuoEffect(0);
			}else if(_charge == 2) {
				PlayTangGuoEffect(1);
			}else if(_charge == 3) {
				PlayTangGuoEffect(2);
			}
			_charge = Mathf.Clamp(_charge, 0, MaxState);
			// At full charge the frame is left as it was, so frames only go up to MaxState - 1.
			if(_charge < MaxState) {
				curFrame = _charge;
			}
		}
	}

	private void PlaySunShine() {
		// Stopping by name first means a repeated call restarts the sequence rather than running
		// two at once.
		StopCoroutine("_PlaySunShine");
		StartCoroutine("_PlaySunShine");
	}

	private IEnumerator _PlaySunShine() {
		Speaker.instance.Play(SoundTags.IG_FX_CLOUD);
		// The count stays raised for the 0.8 seconds of waits below and is lowered at the end.
		++ Jewel.readyCount;
		_sunShine.gameObject.SetActive(true);
		_sunShine.Play();
		yield return new WaitForSeconds(0.4f);
		_sun.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		_sprite.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.3f);
		-- Jewel.readyCount;
		yield break;

	}

	private void PlayRain() {
		Speaker.instance.Play(SoundTags.IG_FX_RAIN);
		_rain.gameObject.SetActive(true);
		_rain.PlayAnim(0);
		// The delegate removes itself and hides the rain once its animation completes, so it fires
		// once per call.
		_rain.SetAnimCompleteDelegate(delegate(SpriteBase anim) {
			_rain.SetAnimCompleteDelegate(null);
			_rain.gameObject.SetActive(false);
		});
	}

	private void PlayLightning() {
	}

	private void PlayTangGuoEffect(int index) {
		StopCoroutine( _PlayTGEffect(index) );
		StartCoroutine( _PlayTGEffect(index) );
	}

	/// <summary>
	/// Hides the main sprite for 0.5 seconds while the chosen effect shows, then swaps them back.
	/// </summary>
	private IEnumerator _PlayTGEffect(int index) {
		_tangGuoEffects[index].gameObject.SetActive(true);
		_sprite.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		_tangGuoEffects[index].gameObject.SetActive(false);
		_sprite.gameObject.SetActive(true);
		yield break;

	}

	public void Init() {
		// Writes the field rather than the charge property, because that setter calls Init at zero
		// and would recurse.
		_charge = 0;
		StopCoroutine("_PlaySunShine");
		_sprite.gameObject.SetActive(true);
		curFrame = 0;
		_sunShine.gameObject.SetActive(false);
		_rain.StopAnim();
		_rain.SetAnimCompleteDelegate(null);
		_rain.gameObject.SetActive(false);
		_lightning.StopAnim();
		_lightning.SetAnimCompleteDelegate(null);
		_lightning.gameObject.SetActive(false);
		_sun.SetActive(false);
		_tangGuoEffects[0].gameObject.SetActive(false);
		_tangGuoEffects[1].gameObject.SetActive(false);
		_tangGuoEffects[2].gameObject.SetActive(false);

	}

	public bool isFullCharged {
		// True only when the clamped charge equals MaxState.
		get{return _charge == MaxState;}
	}

	public void OnDestroy() {
		_anchor = null;
		_sprite = null;
		_lightning = null;
		_rain = null;
		_sunShine = null;
		_sun = null;
	}

	public void UpdateSize(float value, bool isRising) {
		if(!_sprite)
			return;
		float s = 0.05f * value + 0.95f;
		// Example: value 0 gives scale 0.95, value 1 gives 1.0; the anchor is scaled, but the
		// check above is on the sprite.
		_anchor.transform.localScale = s * Vector3.one;
	}

}
