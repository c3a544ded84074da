/*
 * Multi-part hammer target that fills an integer gauge from 0 to 5: each damaging hit adds
 * _maxDamage, updates the progress bar, plays the gauge effect for the new level and, at 5, lights
 * the hammer, which is also the CheckClear condition. Toggling bisymmetry mirrors every
 * descendant's z position.
 */
using UnityEngine;

public class BigHammer : MultiBaseObject
{
	#region Unity Inspector
	[SerializeField] protected GameObject	_hammer;
	[SerializeField] protected PackedSprite _lightenHammer;
	[SerializeField] protected PackedSprite[] _gaugeEffects;
	#endregion
	#region Constant

	public const float MAX_GAUGE = 5.0f;
	#endregion
	#region Public Field
	public override bool isBisymmetry
	{
		get
		{
			return base.isBisymmetry;
		}
		set
		{
			Logger.Log("isBisymmetry = " + value);
			
			if(base.isBisymmetry != value)
			{
				base.isBisymmetry = value;
				// Runs only on a real change, so a second flip restores the original positions.
				ReversePosition(transform);
			}
		}
	}
	#endregion
	#region Inner Method
	/// <summary>
	/// Z좌표를 뒤집는다. 이렇게 해야 쌍대칭으로 돌아간다.
	/// </summary>
	/// <param name="tr"></param>
	private void ReversePosition(Transform tr)
	{
		// Recurses depth-first; tr's own position is untouched.
		for(int i=0; i<tr.childCount; i++)
		{
			var child = tr.GetChild(i);
			var pos = child.localPosition;
			pos.z = -pos.z;
			child.localPosition = pos;

			ReversePosition(child);
		}
	}
	#endregion

	#region Override MObject Method
	public override void Init (Stage s, BaseHold b, bool isBisym = false)
	{
		base.Init (s, b, isBisym);

		_hammer.SetActive(true);
		_lightenHammer.gameObject.SetActive(false);

		for(int i=0; i<_gaugeEffects.Length; i++)
			_gaugeEffects[i].gameObject.SetActive(false);

		_curgauge = 0;
		UpdateProgressBar();
	}

	public override void OnDestroy ()
	{
		_hammer = null;
		_lightenHammer = null;
		_gaugeEffects = null;

		base.OnDestroy ();
	}
	#endregion
	public override float GetAchivedRatio ()
	{
		// Integer gauge divided by the float maximum, e.g. 3 gives 0.6.
		return Mathf.Clamp01(_curgauge / MAX_GAUGE);
	}
	
	#region Override MultiBaseObject Method

	public override void TakeDamage ()
	{
		if (_damaged)
		{
			if (_curgauge < MAX_GAUGE)
			{
				Speaker.instance.Play(SoundTags.IG_FX_BIGHAMMER1);
				int damage = _maxDamage;
				// Example: gauge 2 and _maxDamage 2 give 4, so only the effect in slot 3 plays;
				// level 3's effect is skipped.
				_curgauge = Mathf.Min(_curgauge + damage, 5);
				
				UpdateProgressBar();
				
				// progress bar에 임계값이 생길 때마다 이펙트를 actor한테 출력시키라고 명령을 내린다
				ShowGaugeEffect(_curgauge);
				if (_curgauge == MAX_GAUGE)
				{
					AnimClear();
				}
			}
		}

		// The base handler runs whether or not the gauge moved.
		base.TakeDamage ();
	}
	
	// 최초 이펙트를 출력.
	//퍼즐의 진행 정도를 체크하여 출력
	private void ShowGaugeEffect (int index)
	{
		if (index < 1 || index > _gaugeEffects.Length)
			return;
		
		// Gauge levels are 1-based and array slots 0-based; level 0 or levels past the array do
		// nothing.
		--index;
		PackedSprite ps = _gaugeEffects [index];
		if (ps.IsAnimating())
			return;
		
		ps.gameObject.SetActive (true);
		ps.PlayAnim (0);
		// readyCount is raised for the effect's duration and lowered by the completion callback,
		// which also hides the sprite.
		++Jewel.readyCount;
		ps.SetAnimCompleteDelegate ((SpriteBase anim) =>
		                                              {
			--Jewel.readyCount;
			if ((bool)ps)
			{
				ps.SetAnimCompleteDelegate (null);
			}
			ps.gameObject.SetActive (false);
		});
	}
	#endregion

	#region Public Method
	public override void AnimClear ()
	{
		if (!_lightenHammer.gameObject.activeSelf)
		{
			Speaker.instance.Play(SoundTags.IG_FX_BIGHAMMER2);
			_lightenHammer.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// 클리어 가능한 상태인지를 체크하는 함수.
	/// </summary>
	/// <returns></returns>
	public override bool CheckClear ()
	{
		if (_curgauge >= 5.0f)
			return true;
		return false;
	}
	
	public override void TakeMultiDamage (int damage)
	{
		TakeSingleDamage (damage);
	}
	#endregion

	#region Private Field
	private int _curgauge;
	#endregion
}
