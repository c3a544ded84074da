/*
 * Drives a firefly sprite whose light level chooses its frame, turns a glow object on at full
 * light, swaps to a damaged object when hit, and flaps its wings on a timer. The lighten setter
 * clamps the value and routes the frame choice through curFrame. StirWings starts a coroutine that
 * reschedules itself after every flap.
 */
using UnityEngine;
using System.Collections;


/// @brief 씰 조각. used by XapPuzzle
public class Firefly : MonoBehaviour
{
	//////////////////////////////////////////////////////////////////////////
	//  Member Variables
	//////////////////////////////////////////////////////////////////////////
	[SerializeField] GameObject _goLight;
	[SerializeField] PackedSprite _sprite;
	[SerializeField] GameObject _damaged;


	//////////////////////////////////////////////////////////////////////////
	//  Properties
	//////////////////////////////////////////////////////////////////////////
	/// by index property SetFrame method
	public int curFrame
	{
		get { return _curFrame; }
		set 
		{
			if (_curFrame == value) return;
			_curFrame = value;
			_sprite.SetFrame(_curFrame, 0);
		}
	}
	/// <summary>
	/// Starting at -1 means the first assignment of 0 or 1 differs, so SetFrame always runs once.
	/// </summary>
	private int _curFrame = -1;
	
	
	/// number of lighting by sequence
	public int lighten
	{
		get { return _lighten; }
		set 
		{
			_lighten = value;
			// Clamped to 0..2: setting 5 stores 2, which shows frame 1 and turns the glow on; 1
			// shows frame 1 with the glow off; 0 shows frame 0.
			_lighten = Mathf.Clamp(_lighten, 0, MaxLighten);
			if( _lighten > 0 )
				curFrame = 1;
			else
				curFrame = 0;
			
			if (_lighten == MaxLighten)
				_goLight.SetActive(true);
			else
				_goLight.SetActive(false);
		}
	}
	const int MaxLighten = 2;
	int _lighten = 0;
	
	
	/// True if lighten is MaxLighten, False, else.
	public bool isFullLighten
	{
		get { return _lighten == MaxLighten; }
	}

	
	/// @brief 데미지에 의한 연출
	public bool isDamaged
	{
		get { return _isDamaged; }
		set
		{
			_isDamaged = value;
			StopCoroutine("_stirWings");
			_sprite.gameObject.SetActive(!_isDamaged);
			_damaged.SetActive(_isDamaged);
		}
	}
	bool _isDamaged = false;


	public void OnDestroy()
	{
		_goLight = null;
		_sprite = null;
		_damaged = null;
	}


	//////////////////////////////////////////////////////////////////////////
	//  Public Methods
	//////////////////////////////////////////////////////////////////////////
	public void StirWings()
	{
		StopCoroutine("_stirWings");
		StartCoroutine(_stirWings());
	}
	
	
	/// @brief 텀마다 날개짓을 하는 메서드
	IEnumerator _stirWings()
	{
		// Waits 6 seconds, shows wing sub-frame 1 of the current frame for 0.1 seconds, then
		// returns to sub-frame 0 and schedules the next cycle.
		yield return new WaitForSeconds( 6f );
		_sprite.SetFrame(_curFrame, 1);
		yield return new WaitForSeconds( 0.1f );
		_sprite.SetFrame(_curFrame, 0);
		
		StartCoroutine("_stirWings");
	}
}
