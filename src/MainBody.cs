using UnityEngine;


/// MainBody 기본 BaseObject
public class MainBody : DamagePoint
{
	//////////////////////////////////////////////////////////////////////////
	//  Member Variables
	//////////////////////////////////////////////////////////////////////////
	[SerializeField] protected Transform _anchor;
	
	
	//////////////////////////////////////////////////////////////////////////
	//  Properties
	//////////////////////////////////////////////////////////////////////////
	public virtual bool isBisymmetry 
	{ 
		get { return _isBisymmetry; } 
		set
		{
			_isBisymmetry = value;
			if (_anchor)
			{
				if (_isBisymmetry)
				{
					// Mirroring turns the anchor 180 degrees around Y; without an anchor only the
					// flag changes.
					_anchor.localEulerAngles = new Vector3(0, 180f, 0);
				}
				else
				{
					_anchor.localEulerAngles = new Vector3(0, 0f, 0);
				}
			}
		}
	}
	private bool _isBisymmetry = false;
	
	
	public virtual int durability
	{
		get { return _durability; } 
		set
		{
			// Never stored below 0.
			_durability = Mathf.Max(0, value);
		}
	}
	private int _durability = default(int);
	
	
	public PackedSprite image { get { return _image; } }
	[SerializeField] private PackedSprite _image = default(PackedSprite);
	[SerializeField] private PackedSprite _exposedEffect = default(PackedSprite);
	
	
	// 정답. border 색상에 대한 reference 처리
	public BaseHold basehold { get { return _basehold; } set { _basehold = value; } }
	[SerializeField] protected BaseHold _basehold;


	/// MainBody의 정답 개체, 연출 처리의 경우 의존성이 상위로 치우지 보니 문제가 될 수 도 있음. ref. ExtendedBody가 성공 상태를 알려줄 방법이 개선 필요 
	public Stage stage { get { return _stage; } set { _stage = value; } }
	[SerializeField] private Stage _stage;


	/// GameObject의 파괴가 발생하는 경우 호출된다. 한번만 호출된다.
	public override void OnDestroy()
	{
		base.OnDestroy();

		// Unregisters the alpha callback so the generator stops calling into a destroyed body.
		if (SineGenerator.instance)
			SineGenerator.instance.RemoveNormal(SetExposedEffectAlpha);

		_stage = null;
		_basehold = null;
		_image = null;
		_exposedEffect = null;
		_anchor = null;
	}


	//////////////////////////////////////////////////////////////////////////
	//  Public Virtual Methods
	//////////////////////////////////////////////////////////////////////////
	public virtual void Init(Stage s, BaseHold b, bool isBisym = false)
	{
		Logger.Log("Init " + isBisym.ToString());
		// A main body hits with damage 2, replacing the default of 1.
		_damage = 2;

		_stage = s;
		_basehold = b;
		// Goes through the property so the anchor rotation is applied as well.
		isBisymmetry = isBisym;
		
		// Registers only when there is an effect sprite to fade.
		if (SineGenerator.instance && _exposedEffect != null)
			SineGenerator.instance.AddNormal(SetExposedEffectAlpha);
	}
	
	/// @brief Sine Effect를 이형 MainBody도 갖도록 관리한다
	public virtual void SetExposedEffectAlpha(float a, bool isRising)
	{
		if (_exposedEffect != null)
		{
			// Maps a in -1..1 to alpha 0..1, e.g. a = 0 gives 0.5.
			a = 0.5f * a + 0.5f;
			Color c = _exposedEffect.Color;
			c.a = a;
			_exposedEffect.Color = c;
		}
	}


	public virtual bool CheckClear()
	{
		// A plain body never reports clear; subclasses decide.
		return false;
	}
}
