/*
 * A Boss whose visuals react to its fight. Init hides the break effect and the three lights, then
 * starts a chain that replays the prisoner animation after random delays. UpdateProgressBar
 * chooses the boss image frame from the health fraction returned by the base class. Damage plays
 * the web animation and, on a weak point, a one-shot break effect. Clearing hides the weak point,
 * shakes the lock and switches the lights on one after another.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;

public class Web : Boss {

	[SerializeField] private PackedSprite _prisoner;
	[SerializeField] private Animation _animPrisoner;
	[SerializeField] private Animation _animWeb;
	[SerializeField] private Animation _animBreak;
	[SerializeField] private GameObject _lightA;
	[SerializeField] private GameObject _lightB;
	[SerializeField] private GameObject _lightC;
	[SerializeField] private GameObject _lock;

	public override void Init(Stage s, BaseHold b, bool isBisym = false) {
		base.Init(s, b, isBisym);
		_animBreak.gameObject.SetActive(false);
		_lightA.gameObject.SetActive(false);
		_lightB.gameObject.SetActive(false);
		_lightC.gameObject.SetActive(false);
		AnimPrizoner();
	}

	public void AnimPrizoner() {
		// Each callback starts a new delay before replaying, so the chain keeps running with a
		// fresh random wait every time.
		StartCoroutine( _delay(UnityEngine.Random.Range(5f, 10f), () =>{
				_animPrisoner.Play();
				AnimPrizoner();
			}) );
	}

	public IEnumerator _delay(float time, Action next) {
		// Waits the given seconds, then runs next if it was supplied.
		yield return new WaitForSeconds(time);
		if(next != null)
			next();
		yield break;
	}

	public override void OnDestroy() {
		_prisoner = null;
		_animBreak = null;
		_animPrisoner = null;
		_animWeb = null;
		_lightA = null;
		_lightB = null;
		_lightC = null;
		_lock = null;
		base.OnDestroy();
	}

	public override float UpdateProgressBar() {
		float hp = base.UpdateProgressBar();
		// Thresholds are strict: 0.8 gives frame 0, 0.7 or 0.5 give frame 1, and 0.3 or less give
		// frame 2.
		if (hp > 0.7f) {
			image.SetFrame(0, 0);
		} else if (hp > 0.3f) {
			image.SetFrame(0, 1);
		} else {
			image.SetFrame(0, 2);
		}
		return hp;
	}

	public override void AnimTakeDamage(bool isWeakPoint) {
		_animWeb.Play();
		if(isWeakPoint) {
			StartCoroutine(_breakEffect());
		}
	}

	private IEnumerator _breakEffect() {
		_animBreak.gameObject.SetActive(true);
		_animBreak.Play("Oni_Break");
		// The wait uses the clip's own length, so the effect is hidden as soon as it finishes.
		yield return new WaitForSeconds(_animBreak["Oni_Break"].length);
		_animBreak.gameObject.SetActive(false);
		yield break;
	}

	public override void AnimClear() {
		ShowWeakPoint(false);
		StartCoroutine(_animClear());
		Shake.Do(_lock, new Vector3(10, 0,0),30,2,0,null,null);
	}

	private IEnumerator _animClear() {
		// The lights turn on at 0.5, 1.0 and 1.5 seconds after clearing starts.
		yield return new WaitForSeconds(0.5f);

		_lightA.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		_lightB.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		_lightC.SetActive(true);
		yield break;
	}
}
