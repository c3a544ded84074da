/*
 * Runs a boss that scores against a shared Scoreboard by category instead of keeping its own
 * counter. A hit counts only while _damaged is set and no shields remain. It feeds the accumulated
 * or single-hit damage to the Scoreboard, then plays the hit animation. Clearing and the achieved
 * ratio are both read back from the Scoreboard. The weak-point popup appears after a short delay.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Boss : MultiBaseObject 
{
    [SerializeField]
    BossCategory _category;

	[SerializeField]
	protected Animation bws;
    [SerializeField]
    Animation _animWeakPoint;
    
    public virtual BossCategory category
    {
        get
        {
            return _category;
        }
        set
        {
            _category = value;
        }
    }

	public override void Init (Stage s, BaseHold b, bool isBisym = false)
	{
		base.Init (s, b, isBisym);
        _animWeakPoint.gameObject.SetActive(false);
    }

	/// <summary>
	/// Generic helper coroutine that waits the given seconds, then runs the callback if one is
	/// given.
	/// </summary>
	public IEnumerator _delay(float time, Action next)
	{
		yield return new WaitForSeconds(time);
		if (next != null)
		{
			next();
		}
	}
	public override void OnDestroy ()
	{
		bws = null;
        _animWeakPoint = null;
		base.OnDestroy();
    }

	public override void SetExposedEffectAlpha (float a, bool isRising)
	{
		// Keeps the exposed effect invisible while any durability remains.
		if ( durability > 0 )
		{
			a = 0f;
		}
		
		base.SetExposedEffectAlpha (a, isRising);
	}

	public override void TakeDamage()
	{
		Logger.Log("TakeDamage = " + _maxDamage + ", " + _accumulatedDamage);

		if (!_damaged)
		{
			return;
		}

		if (Shild.shildCount == 0)
		{
			int boss_category = (int)_category;
			int hitpoint = 0;
			// Accumulated damage takes precedence; a single hit's _maxDamage is used only when
			// nothing has accumulated.
			if (_accumulatedDamage>0)
				hitpoint = _accumulatedDamage;
			else
				hitpoint = _maxDamage;
			
			// Capture is recorded only when Achieve accepts the hit for this category.
			if(Scoreboard.instance.Achieve(boss_category, hitpoint))
			{
				Scoreboard.instance.Capture(basehold, boss_category, hitpoint, 0, 0 );
			}
			
			UpdateProgressBar ();
			AnimTakeDamage (true);
		}
		base.TakeDamage ();
	}
	
	public virtual void AnimTakeDamage(bool isWeakPoint)
	{
		if (bws != null) {
			bws.Play ();
		}
	}

	public override float GetAchivedRatio ()
	{
        return Scoreboard.instance.GetAchivedRatio((int)_category);
	}

    /// <summary>
    /// Showing is ignored while the popup is already active; hiding takes effect at once.
    /// </summary>
    public void ShowWeakPoint(bool isShown = true) {
        if ( isShown ) {
            if ( _animWeakPoint.gameObject.activeSelf )
                return;
            StartCoroutine(_showWeakPoint());
        }
        else {
            _animWeakPoint.gameObject.SetActive(false);
        }
    }

    public virtual void PlayShowWeakPoint() {
    }

    IEnumerator _showWeakPoint() {
        yield return new WaitForSeconds(0.5f);

        PlayShowWeakPoint();
        _animWeakPoint.gameObject.SetActive(true);
        _animWeakPoint.Play("appear_popup");
    }

    public override bool CheckClear ()
	{
        if ( Scoreboard.instance.IsAchieved() )
            return true;
        return false;
	}
}
