using UnityEngine;

public class BreakBigChain : BigChain 
{
	[SerializeField]
	Animation _anim;
	
	public override void OnDestroy()
	{
		base.OnDestroy ();
		_anim = null;
	}
	
	/// <summary>
	/// Returns the clip length so callers can wait for it; 0 when no Animation is assigned.
	/// </summary>
	public float Play()
	{
		if (_anim != null)
		{
			_anim.Play("bigchain");
			return _anim["bigchain"].length;
		}
		
		return 0f;
	}
}
