/*
 * Fills a five-step gauge on a board object as damage lands, and counts as cleared once the gauge
 * is full. Each qualifying hit adds _maxDamage, refreshes the progress bar and plays that step's
 * effect. Reaching five lights the hammer. reset, called from Init, empties the gauge and restores
 * the visuals.
 */
using UnityEngine;

public class BigHammerNew : MultiBaseObject
{
	[SerializeField]
	GameObject _hammer;
	[SerializeField]
	PackedSprite _lightenHammer;

	[SerializeField]
	PackedSprite[] _gaugeEffects;

	public const float MAX_GAUGE = 5f;

	int _curgauge = 0;
	
	public override bool isBisymmetry
	{
		get
		{
			return base.isBisymmetry;
		}
		set
		{
			Logger.Log ("isBisymmetry = " + value);
			if (base.isBisymmetry != value) {
				base.isBisymmetry = value;
				// The mirror runs only on an actual change, so setting the same value twice does
				// not flip the children back.
				ReversePosition (this.transform);
			}
		}
	}

	/// <summary>
	/// Negates the local z of every descendant, depth first.
	/// </summary>
	void ReversePosition (Transform tr)
	{
		for (int i = 0; i < tr.childCount; ++i) {
			Transform tr2 = tr.GetChild (i);
			Vector3 localPosition = tr2.localPosition;
			localPosition.z = -localPosition.z;
			tr2.localPosition = localPosition;
			ReversePosition(tr2);
		}
	}
	
	public override void Init (Stage s, BaseHold b, bool isBisym = false)
	{
		base.Init (s, b, isBisym);
		reset ();
	}
	
	public void reset()
	{
		_hammer.SetActive (true);
		_lightenHammer.gameObject.SetActive (false);
		foreach (var i in _gaugeEffects) {
			i.gameObject.SetActive(false);
		}
		_curgauge = 0;
		UpdateProgressBar ();
	}

	public override void OnDestroy ()
	{
		_hammer = null;
		_lightenHammer = null;
		_gaugeEffects = null;
		base.OnDestroy ();
	}

	public override float GetAchivedRatio ()
	{
		return 	Mathf.Clamp01 (_curgauge / MAX_GAUGE);
	}

	public override void TakeDamage ()
	{
		if (_damaged && _curgauge < MAX_GAUGE) {
			Speaker.instance.Play (SoundTags.IG_FX_BIGHAMMER1);
			int nowVal = _maxDamage;
			// Capped at 5 so the gauge never passes MAX_GAUGE: a gauge of 3 with _maxDamage 3
			// gives 5, not 6, and the equality check below then fires.
			_curgauge = Mathf.Min(_curgauge + nowVal,5);
			UpdateProgressBar ();
			ShowGaugeEffect (_curgauge);
			if (_curgauge == MAX_GAUGE) {
				AnimClear();
			}
		}
		
		base.TakeDamage ();
	}

	private void ShowGaugeEffect (int index)
	{
		// The index is the 1-based gauge value, so a gauge of 4 plays _gaugeEffects[3]; 0 or
		// values past the array show nothing.
		if (index < 1 || index > _gaugeEffects.Length)
		{
			return;
		}
		index--;
		var ps = _gaugeEffects [index];
		// Skipping a running effect keeps Jewel.readyCount from being raised twice for one
		// animation.
		if (ps.IsAnimating()) {
			return;
		}

		ps.gameObject.SetActive (true);
		ps.PlayAnim (0);
		Jewel.readyCount++;
		ps.SetAnimCompleteDelegate (anim => {
			Jewel.readyCount--;
			if(ps)
			{
				ps.SetAnimCompleteDelegate(null);
			}
			ps.gameObject.SetActive(false);
		});
	}

	public override void AnimClear ()
	{
		if (!_lightenHammer.gameObject.activeSelf) {
			Speaker.instance.Play (SoundTags.IG_FX_BIGHAMMER2);
			_lightenHammer.gameObject.SetActive (true);
		}
	}
	
	public override bool CheckClear ()
	{
		if(_curgauge >=MAX_GAUGE)
		{
			return true;
		}
		return false;
	}
	
	public override void TakeMultiDamage(int damage)
	{
		TakeSingleDamage (damage);
	}
}
