using UnityEngine;
using System;

// 기본 타격 포인트
public class DamagePoint : MonoBehaviour
{
	//////////////////////////////////////////////////////////////////////////
	//  Member Variables
	//////////////////////////////////////////////////////////////////////////
	private Action<int> _singleBang;
	/// <summary>
	/// Multi-hit callback, kept apart from the single one so the owner can sum hits instead of
	/// taking the largest.
	/// </summary>
	private Action<int> _multiBang;
	private Action<bool> _highlight;
	
	//////////////////////////////////////////////////////////////////////////
	//  Properties
	//////////////////////////////////////////////////////////////////////////
	protected int _damage = 1;


	//////////////////////////////////////////////////////////////////////////
	//  MonoBehaviourImpl
	//////////////////////////////////////////////////////////////////////////
	/// GameObject의 파괴가 발생하는 경우 호출된다. 한번만 호출된다.
	public virtual void OnDestroy()
	{
		// Dropping the callbacks stops a destroyed point from holding its owner alive or calling
		// into it after destruction.
		_singleBang = null;
		_multiBang = null;
		_highlight = null;
	}


	//////////////////////////////////////////////////////////////////////////
	//  Setter
	//////////////////////////////////////////////////////////////////////////
	/// _damage를 설정하고 perform action을 정의한다. 
	/// @param damage 레이저 impact
	/// @param singleBang, multiBang laser가 DamagePoint에 적중하면 1회 수행된다. (이벤트를 전달할 action. 예를 들어 successPoint 이벤트 함수 SuccessPointLogic의 TakeSingleDamage, TakeMultiDamage 등)
	public virtual void SetDamage(int damage, Action<int> singleBang = null, Action<int> multiBang = null)
	{
		// Stored damage is what both bang callbacks receive; the callbacks are replaced together,
		// so omitting one clears it.
		_damage = damage;
		_singleBang = singleBang;
		_multiBang = multiBang;
	}
	
	public virtual void SetHighlight(Action<bool> hightlight)
	{
		_highlight = hightlight;
	}


	//////////////////////////////////////////////////////////////////////////
	//  Public Methods
	//////////////////////////////////////////////////////////////////////////
	/// MainBody에 대한 single bang perform action 호출
	public virtual void SingleBang()
	{
		// A point with no callback set ignores hits instead of throwing.
		if (_singleBang!=null)
			_singleBang(_damage);
	}

	/// MainBody에 대한 multi bang perform action 호출
	public virtual void MultiBang()
	{
		if (_multiBang!=null)
			_multiBang(_damage);
	}

	/// collission mask에 대한 highlight perform action 호출
	/// @param bShow True를 전달할 경우 강조 표시. False는 비-강조 표시.
	public virtual void Highlight(bool bShow)
	{
		if (_highlight!=null)
			_highlight(bShow);
	}
}
