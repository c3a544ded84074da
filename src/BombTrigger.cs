/*
 * Runs a push-to-trigger sequence: ShowBombTrigger enables the button and starts two coroutines
 * that both wait on _isPushed, which OnButtonPushTrigger sets. One coroutine loops a sound and
 * animates the trigger, then on the push plays a shake and an effect and calls the callback. The
 * other blinks two star groups in turn and then fades them up fully after the push.
 * HideBombTrigger stops the loop sound and both coroutines.
 */
using System;
using System.Collections;
using UnityEngine;

public class BombTrigger : MonoBehaviour
{
	[SerializeField]
	private PackedSprite[] _oddStars;

	[SerializeField]
	private PackedSprite[] _evenStars;

	[SerializeField]
	private PackedSprite _touch;

	[SerializeField]
	private PackedSprite _trigger;

	[SerializeField]
	private GameObject _box;

	[SerializeField]
	private Animation _animEffect;

	[SerializeField]
	private EZUIButton _triggerButton;

	/// <summary>
	/// Shared by both coroutines and reset to false by ShowBombTrigger.
	/// </summary>
	private bool _isPushed;

	public void OnDestroy()
	{
		_oddStars = null;
		_evenStars = null;
		_touch = null;
		_trigger = null;
		_box = null;
		_animEffect = null;
		_triggerButton = null;
	}

	public void ShowBombTrigger(Action next)
	{
		_isPushed = false;
		_triggerButton.controlIsEnabled = true;
		StartCoroutine(_AnimTrigger(next));
		StartCoroutine(_AnimBlinkStar());
	}

	public void HideBombTrigger()
	{
		if (Speaker.instance.isPlaying(SoundTags.IG_FX_BOMBTRIGGER_A))
		{
			Speaker.instance.StopLoop(SoundTags.IG_FX_BOMBTRIGGER_A);
		}
		_triggerButton.controlIsEnabled = false;
		// This stops both coroutines, so a callback whose sequence has not finished is never
		// invoked.
		StopAllCoroutines();
	}

	public void OnButtonPushTrigger()
	{
		_isPushed = true;
	}

	private IEnumerator _AnimTrigger(Action next)
	{
		_trigger.PlayAnim(0);
		Speaker.instance.PlayLoop(SoundTags.IG_FX_BOMBTRIGGER_A);
		while (!_isPushed)
		{
			yield return null;
		}
		Speaker.instance.StopLoop(SoundTags.IG_FX_BOMBTRIGGER_A);
		Speaker.instance.Play(SoundTags.IG_FX_BOMBTRIGGER_B);
		_trigger.StopAnim();
		_trigger.SetFrame(1, 0);
		// The waits from the push to the callback add up to 0.2 + 0.5 + 0.2 = 0.9 seconds.
		yield return new WaitForSeconds(0.2f);
		_trigger.SetFrame(1, 1);
		Shake.Do(_box, new Vector3(10f, 0f, 0f), 7f, 0.5f, 0f, null, null);
		yield return new WaitForSeconds(0.5f);
		_animEffect.gameObject.SetActive(true);
		_animEffect.Play();
		_trigger.SetFrame(1, 0);
		yield return new WaitForSeconds(0.2f);
		if (next != null)
		{
			next();
		}
	}

	private IEnumerator _AnimBlinkStar()
	{
		_animEffect.gameObject.SetActive(false);
		PackedSprite[] oddStars = _oddStars;
		foreach (PackedSprite sprite in oddStars)
		{
			sprite.color.a = 0f;
		}
		PackedSprite[] evenStars = _evenStars;
		foreach (PackedSprite sprite2 in evenStars)
		{
			sprite2.color.a = 0f;
		}
		float time = 0f;
		float alphaA = 0f;
		float alphaB = 0f;
		do
		{
			yield return null;
			// The sine has a one-second period: t = 0 gives 0, t = 0.25 gives 0.5 and t = 0.5
			// gives 1. Only the odd stars change here, so by 0.25 s they reach 0.5, where the even
			// stars join at 1 - 0.5 without a jump.
			alphaA = 0.5f * Mathf.Sin((360f * time + 270f) * ((float)Math.PI / 180f)) + 0.5f;
			alphaB = 1f - alphaA;
			PackedSprite[] array = _oddStars;
			foreach (PackedSprite packedSprite in array)
			{
				packedSprite.color.a = alphaA;
			}
			time += Time.deltaTime;
		}
		while (time <= 0.25f && !_isPushed);
		while (!_isPushed)
		{
			yield return null;
			alphaA = 0.5f * Mathf.Sin((360f * time + 270f) * ((float)Math.PI / 180f)) + 0.5f;
			alphaB = 1f - alphaA;
			PackedSprite[] array2 = _oddStars;
			foreach (PackedSprite packedSprite2 in array2)
			{
				packedSprite2.color.a = alphaA;
			}
			PackedSprite[] array3 = _evenStars;
			foreach (PackedSprite packedSprite3 in array3)
			{
				packedSprite3.color.a = alphaB;
			}
			time += Time.deltaTime;
			// Wrapping by one full period keeps time small without changing the sine value.
			if (time > 1f)
			{
				time -= 1f;
			}
		}
		// After the push, both alphas rise by 0.08 every 0.1 seconds, so from 0.5 it takes 7
		// steps. Mathf.Min caps them at exactly 1, which lets the exact comparison end the loop.
		do
		{
			yield return new WaitForSeconds(0.1f);
			if (alphaA < 1f)
			{
				alphaA += 0.08f;
				alphaA = Mathf.Min(alphaA, 1f);
			}
			if (alphaB < 1f)
			{
				alphaB += 0.08f;
				alphaB = Mathf.Min(alphaB, 1f);
			}
			PackedSprite[] array4 = _oddStars;
			foreach (PackedSprite packedSprite4 in array4)
			{
				packedSprite4.color.a = alphaA;
			}
			PackedSprite[] array5 = _evenStars;
			foreach (PackedSprite packedSprite5 in array5)
			{
				packedSprite5.color.a = alphaB;
			}
		}
		while (alphaA != 1f || alphaB != 1f);
	}
}
