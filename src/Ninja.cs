/*
 * Boss variant whose damage and clear reactions run through the Animator's integer parameter
 * "flag". A hit sets it to 1 and a coroutine sets it back to 0 one second later. A clear sets it
 * to 2, hides the weak point, and hides the body after 1.5 seconds. Once "flag" is 2, later hit
 * and clear requests are ignored. Init hides the three effect objects and resets the scale.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class Ninja : Boss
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
	private Animator _animator;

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
	}

	IEnumerator _animEyes()
	{
		yield return new WaitForSeconds(Random.Range(3.0f, 6.0f));
		_eyes.SetFrame(0, 1);
		yield return new WaitForSeconds(0.2f);
		_eyes.SetFrame(0, 0);
		// Restarts itself by name, so the blink repeats every 3 to 6 seconds for as long as the
		// object lives.
		StartCoroutine("_animEyes");
	}

	public IEnumerator _delay(float time, System.Action next)
	{
		yield return new WaitForSeconds(time);

		// A null callback turns this into a plain wait.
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
	}
		
	public override void AnimTakeDamage(bool isWeakPoint)
	{
		if (_body.activeInHierarchy)
		{
			// A value of 2 means the clear animation has started, and a hit must not replace it.
			if (_animator.GetInteger("flag") != 2)
			{
				// Cancels any pending reset so that repeated hits extend the damage pose. For
				// example, hits at 0 s and 0.6 s reset the flag at 1.6 s, not at 1.0 s.
				StopCoroutine("OnDamageAnimFinshed");

				_animator.SetInteger("flag", 1);
				StartCoroutine("OnDamageAnimFinshed");
			}

		}
	}

	IEnumerator OnDamageAnimFinshed()
	{
		yield return new WaitForSeconds(1.0f);
		_animator.SetInteger("flag", 0);
	}


	public override void AnimClear()
	{
		if (_body.activeInHierarchy)
		{
			if (_animator.GetInteger("flag") != 2)
			{
				// Stops a pending damage reset so it cannot set the flag back to 0 after the clear
				// has set it to 2.
				StopCoroutine("OnDamageAnimFinshed");

				_animator.SetInteger("flag", 2);
				ShowWeakPoint(false);
				// Stays raised until OnClearAnimFinshed hides the body 1.5 seconds later.
				Jewel.readyCount += 1;
				StartCoroutine("OnClearAnimFinshed");
			}

		}
	}

	IEnumerator OnClearAnimFinshed()
	{
		yield return new WaitForSeconds(1.5f);
		_body.SetActive(false);
		Jewel.readyCount -= 1;
	}

	IEnumerator _dummyAnim()
	{
		// Held from before the 0.2 s lead-in until the dummy clip's full length has passed.
		Jewel.readyCount += 1;

		yield return new WaitForSeconds(0.2f);

		_dummyEffect.gameObject.SetActive(true);
		_dummyEffect.Play("Ninja_dummy");

		yield return new WaitForSeconds(_dummyEffect["Ninja_dummy"].length);

		_dummyEffect.gameObject.SetActive(false);
		Jewel.readyCount -= 1;
	}
}
