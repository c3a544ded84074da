/*
 * Chain visual whose direction value is a bit mask: each of six bits switches one end object on or
 * off, and the mask also picks the chain sprite's frame and rotation.
 */
using UnityEngine;

public class BigChain : MonoBehaviour
{
	#region Unity Inspector
	[SerializeField] private GameObject		_top;
	[SerializeField] private GameObject		_bottom;
	[SerializeField] private GameObject		_leftTop;
	[SerializeField] private GameObject		_rightTop;
	[SerializeField] private GameObject		_leftBottom;
	[SerializeField] private GameObject		_rightBottom;
	// Direction을 세팅할 때 쓰이는 스프라이트
	[SerializeField] private PackedSprite	_chain;
	#endregion

	#region Public Field
	public int direction
	{
		get
		{
			return _direction;
		}

		set
		{
			_direction = value;

			if(_chain != null)
			{
				// Direction에 맞는 이미지를 설정한다.
				switch(_direction)
				{
				// Masks using only the top and bottom bits keep frame 0 unrotated; the listed
				// side-only combinations (4, 8, 12 through 48) rotate it 90 degrees about z;
				// anything else, such as 5 (top plus left-top), uses frame 1.
				case 1:
				case 2:
				case 3:
					_chain.SetFrame(0, 0);
					_chain.transform.localEulerAngles = Vector3.zero;
					break;
				case 4:
				case 8:
				case 12:
				case 16:
				case 24:
				case 32:
				case 36:
				case 48:
					_chain.SetFrame(0, 0);
					_chain.transform.localEulerAngles = new Vector3(0, 0, 90.0f);
					break;
				default:
					_chain.SetFrame(0, 1);
					_chain.transform.localEulerAngles = Vector3.zero;
					break;
				}
			}
			// 각각의 Direction에 맞는 오브젝트를 활성화시킨다.
			_top.SetActive(((_direction & 1) != 0));
			_bottom.SetActive(((_direction & 2) != 0));
			_leftTop.SetActive(((_direction & 4) != 0));
			_rightTop.SetActive(((_direction & 8) != 0));
			_leftBottom.SetActive(((_direction & 16) != 0));
			_rightBottom.SetActive(((_direction & 32) != 0));
		}
	}
	#endregion

	#region Public Method
	public virtual void OnDestroy()
	{
		_top = null;
		_bottom = null;
		_leftTop = null;
		_rightTop = null;
		_leftBottom = null;
		_rightBottom = null;
		_chain = null;
	}
	#endregion

	#region Private Field
	private int _direction;
	#endregion
}
