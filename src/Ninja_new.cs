/*
 * Boss variant that animates through a legacy Animation component and falls back to a looping
 * stand clip whenever no clip is playing. A hit plays a one-shot clip, and a weak-point hit also
 * shows a damage sprite that hides itself when it finishes. A clear hides the body, then plays the
 * clear sprite effect and the dummy animation side by side. Each of those two raises
 * Jewel.readyCount while it runs and lowers it when it ends. The exposed-weak-point effect is kept
 * invisible while durability is above zero.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class Ninja_new : Boss
{
	[SerializeField]
	private GameObject _body;
	[SerializeField]
	private PackedSprite _eyes;
	[SerializeField]
	private PackedSprite _clearEffect;
	[SerializeField]
	private PackedSprite _damageEffect;
	[SerializeField]
	private Animation _dummyEffect;
	[SerializeField]
	private Animation _ani;

	public override void Init(Stage s, BaseHold b, bool isBisym = false)
	{
		base.Init(s, b, isBisym);

		_clearEffect.gameObject.SetActive(false);
		_dummyEffect.gameObject.SetActive(false);
		_damageEffect.gameObject.SetActive(false);
		transform.localScale = Vector3.one;
	}

	void Update()
	{
		// After the one-shot damage clip ends, isPlaying turns false and the next frame returns to
		// the standing loop.
		if (!_ani.isPlaying)
		{
			_ani.Play("boss_xiaoc_stand");

			_ani.wrapMode = WrapMode.Loop;
		}
	}

	IEnumerator _animEyes()
	{
		yield return new WaitForSeconds(Random.Range(3.0f, 6.0f));
		_eyes.SetFrame(0, 1);
		yield return new WaitForSeconds(0.2f);
		_eyes.SetFrame(0, 0);
		StartCoroutine("_animEyes");
	}

	public IEnumerator _delay(float time, System.Action next)
	{
		yield return new WaitForSeconds(time);

		if(next != null)
			next();
	}

	public override void OnDestroy()
	{
		_eyes = null;
		_clearEffect = null;
		_damageEffect = null;
		_dummyEffect = null;

		base.OnDestroy();
	}

	public override void PlayShowWeakPoint()
	{
	}

	public override void SetExposedEffectAlpha(float a, bool isRising)
	{
		// For example, with durability 3 and a = 0.8, the base receives 0.
		if (durability > 0)
		{
			a = 0;
		}
		base.SetExposedEffectAlpha(a, isRising);
	}
		
	public override void AnimTakeDamage(bool isWeakPoint)
	{
		_ani.Play("boss_xiaoc_weiqu");
		// Once lets the clip stop, so Update can restore the stand loop.
		_ani.wrapMode = WrapMode.Once;
		if (isWeakPoint)
		{
			_damageEffect.gameObject.SetActive(true);
			_damageEffect.PlayAnim(0);
			_damageEffect.SetAnimCompleteDelegate((anim) =>
			{
				// Removes itself so that later plays of this sprite do not run the hide step
				// again.
				_damageEffect.SetAnimCompleteDelegate(null);
				_damageEffect.gameObject.SetActive(false);
			});
		}
	}

	public override void AnimClear ()
	{
        Logger.Log("AnimClear");
        StopCoroutine("_animEyes");
		ShowWeakPoint(false);
		_body.SetActive(false);

		_clearEffect.gameObject.SetActive(true);
		_clearEffect.PlayAnim(0);
		// Together with _dummyAnim, the counter rises by 2 during a clear and drops back as each
		// effect finishes.
		Jewel.readyCount += 1;
		_clearEffect.SetAnimCompleteDelegate((anim) =>
		{
			Jewel.readyCount -= 1;
			_clearEffect.SetAnimCompleteDelegate(null);
			_clearEffect.gameObject.SetActive(false);
		});

		StartCoroutine("_dummyAnim");
	}

	IEnumerator _dummyAnim()
	{
		Jewel.readyCount += 1;

		yield return new WaitForSeconds(0.2f);

		_dummyEffect.gameObject.SetActive(true);
		_dummyEffect.Play("Ninja_dummy");

		// The wait length comes from the clip's own state, so it follows the clip.
		yield return new WaitForSeconds(_dummyEffect["Ninja_dummy"].length);

		_dummyEffect.gameObject.SetActive(false);
		Jewel.readyCount -= 1;
	}
}
