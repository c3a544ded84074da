/*
 * A PackedSprite jelly whose durability setter picks which sub-frame of frame 0 is shown. On
 * disable, its layer is set back to the layer manager's default.
 */
using UnityEngine;


public class Jelly : PackedSprite
{
	//////////////////////////////////////////////////////////////////////////
	//  Member Variables
	//////////////////////////////////////////////////////////////////////////
	[SerializeField] private int _durability = default(int);
	public PackedSprite _lightFlow;


	//////////////////////////////////////////////////////////////////////////
	//  MonoBehaviourImpl
	//////////////////////////////////////////////////////////////////////////
	/// 최초 1회, Update에서 한 frame 느릴 수 있음
	public override void Start()
	{
		base.Start();
	}

	/// GameObject의 파괴가 발생하는 경우 호출된다. 한번만 호출된다.
	public override void OnDestroy()
	{
		base.OnDestroy();
		_lightFlow = null;
	}


	//////////////////////////////////////////////////////////////////////////
	//  Properties
	//////////////////////////////////////////////////////////////////////////
	public int durability 
	{ 
		get { return _durability; } 
		set
		{
			// Only 1 shows sub-frame 0; 2, 0, 3 or any other value shows sub-frame 1. The value is
			// stored unclamped.
			switch (value)
			{
			case 1:
				base.SetFrame(0, 0);
				break;
			case 2:
			default:
				base.SetFrame(0,1);
				break;
			}
			
			_durability = value;
		}
	}


	//////////////////////////////////////////////////////////////////////////
	//  Protected Virtual Methods
	//////////////////////////////////////////////////////////////////////////
	protected override void OnDisable()
	{
		gameObject.layer = LayerManager.instance.DefaultLayer;
	}
}
