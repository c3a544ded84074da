using UnityEngine;


// SuccessPoint 기본 BaseObject
public class Egg : MonoBehaviour
{
	public enum EGG_CATEGORY { NONE = -1, SALLY, EDWARD, LEONARD, MAX }
	public const int MAX_EGG_DURABILITY = 3;

	//////////////////////////////////////////////////////////////////////////
	//  Member Variables
	//////////////////////////////////////////////////////////////////////////
	[SerializeField] PackedSprite	_prisoner;
	[SerializeField] PackedSprite	_shell;


	//////////////////////////////////////////////////////////////////////////
	//  Properties
	//////////////////////////////////////////////////////////////////////////
	/// @brief 페이퍼토이 즐기는 스타일과 유사하다
	/// @param EGG_CATEGORY.NONE 발화하지 않은 상태, 알의 외각만 표시, EGG_CATEGORY.SALLY 설리, EGG_CATEGORY.EDWARD 에드워드, EGG_CATEGORY.LEONARD 리오나드
	public EGG_CATEGORY category
	{
		get { return _category; }
		set
		{
			if (_category == value) return;
			_category = value;
			// Clamped to SALLY..MAX, so NONE can never be set through this setter once a value
			// differs; only SetEgg can restore it.
			_category = (EGG_CATEGORY)Mathf.Clamp((int)_category, (int)EGG_CATEGORY.SALLY, (int)EGG_CATEGORY.MAX);
			UpdateFrame();
		}
	}
	EGG_CATEGORY _category = EGG_CATEGORY.NONE;
	
	
	/// @brief 내구도에 맞는 프레임 호출
	/// @param MAX_EGG_DURABILITY 알의 최대 내구도
	public int durability 
	{ 
		get { return _durability; } 
		set
		{
			_durability = value;
			// Kept in 0..MAX_EGG_DURABILITY; 0 hides the shell, any other value picks a shell
			// frame.
			_durability = Mathf.Clamp(_durability, 0, MAX_EGG_DURABILITY);
			UpdateFrame();
		}
	}
	[SerializeField] int _durability = MAX_EGG_DURABILITY; 


	private int _curFrame = 0;


	//////////////////////////////////////////////////////////////////////////
	//  MonoBehaviourImpl
	//////////////////////////////////////////////////////////////////////////
	/// GameObject의 파괴가 발생하는 경우 호출된다. 한번만 호출된다.
	void OnDestroy()
	{
		_prisoner = null;
		_shell = null;
	}


	public void Start()
	{
	}


	//////////////////////////////////////////////////////////////////////////
	//  Public Set Methods
	//////////////////////////////////////////////////////////////////////////
	public void SetEgg(EGG_CATEGORY eggCategory)
	{
		// Writes the fields directly so the category clamp is skipped and NONE is allowed, and
		// always refills durability to 3.
		_category = eggCategory;
		_durability = MAX_EGG_DURABILITY;
		UpdateFrame();
	}


	/// @brief 알의 내구도에 맞춰 Frame을 동기화 한다
	/// @param prisoner 알 내부의 이미지, songle 스프라이트
	/// @param shell 알의 겉껍질. 내부 내구도에 맞춰 변화한다. Pack Tools의 Framestrip 애니메이션의 첫번째 Sprite
	/// @param _durability 1~MAX_EGG_DURABILITY. 0 일 경우 껍질 비표시
	private void UpdateFrame()
	{
		// The category value is the animation index, so NONE gives -1 and MAX gives 3.
		_curFrame = (int)_category;
		_prisoner.SetFrame(_curFrame, 0);
		if (_durability > 0)
		{
			if (!_shell.gameObject.activeSelf) _shell.gameObject.SetActive(true);
			// Durability 3 shows shell frame 2, durability 1 shows frame 0.
			_shell.SetFrame(_curFrame, Mathf.Clamp(_durability, 1, MAX_EGG_DURABILITY) - 1);
		}
		else if (_shell.gameObject.activeSelf)
			_shell.gameObject.SetActive(false);
	}

	public void AnimBreak()
	{
		Animation anim = _prisoner.GetComponent<Animation>();
		if(anim != null)
		{
			anim.Play ("Egg");
		}
	}
}
