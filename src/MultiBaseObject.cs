/*
 * A MainBody spread over several neighbouring map cells. Init runs the base setup, refreshes the
 * progress bar, then equips this object as the damage point of each cell listed in damagePoints,
 * with east and west mirrored when bisymmetric. Single hits keep the largest damage and multi hits
 * add up, until TakeDamage zeroes both. Clearing is tested by progress reaching zero; here
 * GetAchivedRatio returns 0, so progress and clearing depend on overrides.
 */
using UnityEngine;
using System.Collections.Generic;


/// MainBody 기본 BaseObject
public class MultiBaseObject : MainBody
{
	//////////////////////////////////////////////////////////////////////////
	//  Member Variables
	//////////////////////////////////////////////////////////////////////////
	[SerializeField] protected EZUIProgressBar progressBar;
	/// <summary>
	/// Directions from _basehold to the cells that receive damage points; if null, SetDamagePoint
	/// equips nothing.
	/// </summary>
	[SerializeField] protected LPDirection[] damagePoints;
	
	protected bool _damaged = false;
	protected int _maxDamage = 0;
	/// <summary>
	/// Zeroed by TakeDamage together with _damaged and _maxDamage.
	/// </summary>
	protected int _accumulatedDamage = 0;


	public virtual float progress 
	{ 
		get { return progressBar.Value; } 
		set { progressBar.Value = value; } 
	}


	//////////////////////////////////////////////////////////////////////////
	//  MonoBehaviourImpl
	//////////////////////////////////////////////////////////////////////////
	/// GameObject의 파괴가 발생하는 경우 호출된다. 한번만 호출된다.
	public override void OnDestroy()
	{
		progressBar = null;
		damagePoints = null;
		
		base.OnDestroy();
	}
	

	//////////////////////////////////////////////////////////////////////////
	//  Public Virtual Methods
	//////////////////////////////////////////////////////////////////////////
	public override void Init(Stage s, BaseHold b, bool isBisym)
	{
		base.Init(s, b, isBisym);
		
		UpdateProgressBar();
		SetDamagePoint();
	}
	
	
	/// @brief Damage를 받는 영역에 DamagePoint를 장착한다.
	public void SetDamagePoint()
	{
		if (damagePoints != null)
		{
			List<BaseHold> allBases = GetAllBases();
			foreach (BaseHold baseHold in allBases)
			{
				if (baseHold != null && baseHold.isMap)
				{
					baseHold.EquipDamagePoint(this);
				}
			}
			// Empties the local list once every cell is equipped.
			allBases.Clear();
		}
	}
	
	public virtual List<BaseHold> GetAllBases()
	{
		List<BaseHold> allBases = new List<BaseHold>();
		foreach (LPDirection d in damagePoints)
		{
			BaseHold b = null;
			// When bisymmetric, east and west are swapped: NorthEast resolves to the NorthWest
			// neighbour, and SouthWest to SouthEast. Other directions are used unchanged.
			if (isBisymmetry)
			{
				switch (d)
				{
				case LPDirection.NorthEast:	b = _basehold.GetDirection(LPDirection.NorthWest);	break;
				case LPDirection.NorthWest: b = _basehold.GetDirection(LPDirection.NorthEast);		break;
				case LPDirection.SouthEast: b = _basehold.GetDirection(LPDirection.SouthWest);		break;
				case LPDirection.SouthWest: b = _basehold.GetDirection(LPDirection.SouthEast);		break;
				default:					b = _basehold.GetDirection(d);							break;
				}
				
			}
			else
			{
				b = _basehold.GetDirection(d);
			}
			
			// Only existing map cells are kept, so the result may hold fewer entries than
			// damagePoints.
			if (b != null && b.isMap)
			{
				allBases.Add(b);
			}
		}
		
		return allBases;
	}
	
	
	/// @brief EZUIProgressBar의 Fill 범위를 통해 hit ratio를 보여줄 수 있으며 .Value 프로퍼티를 통해 ratio를 확인할 수 있음 
	public virtual float GetAchivedRatio()
	{
		return 0f;
	}
	
	public virtual float UpdateProgressBar()
	{
        float ratio = GetAchivedRatio();
        progress = ratio;
        return ratio;
	}


	public virtual void TakeDamage()
	{
		_damaged = false;
		_accumulatedDamage = 0;
		_maxDamage = 0;
	}


    public virtual void TakeSingleDamage(int damage)
	{
		Logger.Log("TakeSingleDamage = " + damage);
		_damaged = true;
		// Hits of 2 then 1 leave _maxDamage at 2.
		_maxDamage = Mathf.Max(_maxDamage, damage);
	}


    public virtual void TakeMultiDamage(int damage)
	{
		_damaged = true;
		// Two multi hits of 2 give a total of 4.
		_accumulatedDamage += damage;
	}


    public virtual void AnimClear()
	{
	}
	
	
	public override bool CheckClear()
	{
		// Zero progress counts as cleared; with the ratio of 0 returned here, that holds right
		// after Init.
		if (progress == 0) return true;

		return false;
	}


    /// @brief basehold의 강조 표시를 설정한다
    public override void Highlight(bool bShow)
	{
		// Highlighting is sent to the basehold's highlighted flag rather than to the base
		// callback.
		if (basehold)
			basehold.highlighted = bShow;
	}
}
