/*
 * Extends EZUIButton so that state 2 plays press feedback: a short drop of the button, an optional
 * scale-up and a color tint, each toggled by a serialized flag. Any other state stops those
 * animations and snaps position, scale and color back to values captured earlier. The position is
 * first captured in Awake and refreshed on every press. The restored color comes from the tint
 * animation's callback, so the release branch depends on what the last press stored.
 */
using UnityEngine;

/// <summary>
/// 复制自EZUIButton，修改了几处动画模式，动画时间和效果
/// </summary>
[AddComponentMenu("EZ GUI/UIScaleButton")]
public class UIScaleButton : EZUIButton
{
	#region SerializeField
	[SerializeField]
	private bool _translateOnActive = true;
	#endregion

	#region NoneSerializeField
	private static XLua.DelegateBridge _c__Hotfix0_ctor = null;
	private static XLua.DelegateBridge __Hotfix0_Awake = null;
	private static XLua.DelegateBridge __Hotfix0_Start = null;
	private static XLua.DelegateBridge __Hotfix0_SetState = null;

	/// <summary>
	/// This is added to local y on press: a button at (10, 20, 0) animates to (10, 17, 0) over 0.3
	/// seconds.
	/// </summary>
	private const float translateDelta = -3f;

	private Vector3 _originalPos;
	#endregion

	#region SerializeField
	[SerializeField]
	private bool _scaleOnActive = false;
	[SerializeField]
	private bool _tintOnActive = true;
	[SerializeField]
	private Color _tintColor = new Color(.5f,.5f,.5f,1f);
	#endregion

	#region NoneSerializeField
	private Color _origColor = new Color(1f,1f,1f,1f);

	private EZAnimation _scaleAnimation;
	private EZAnimation _transitColor;
	private EZAnimation _translateAnimation;
	#endregion

	#region ExtendMethods
	#endregion

	#region PublicMethods
	#endregion
	public  UIScaleButton ()
	{
		#region Protect
		XLua.DelegateBridge fd = _c__Hotfix0_ctor;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
		}
		#endregion
	}

	protected override void Awake() 
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Awake;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
			return;
		}
		#endregion

		base.Awake();
		_originalPos = transform.localPosition;
	}

	public override void Start() 
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_Start;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp7 (this);
			return;
		}
		#endregion

		base.Start();
    }

	// Set the state of the button:  normal, pressed, or disabled
	public override void SetState(int index) 
	{
		#region Protect
		XLua.DelegateBridge fd = __Hotfix0_SetState;
		if (fd != null)
		{
			fd.__Gen_Delegate_Imp9 (this, index);
			return;
		}
		#endregion

        // The base state change runs first, so the effects below apply on top of whatever
        // EZUIButton does for the index.
        base.SetState(index);

		if ( index == 2 ) //按下状态
		{
			//位移动画
			if ( _translateOnActive )
			{
				// Any running tween of the same kind is stopped before a new one starts, so at
				// most one position tween is tracked at a time.
				if ( _translateAnimation != null )
					_translateAnimation.Stop();

				_originalPos = transform.localPosition;

				Vector3 currentPos = _originalPos;
				Vector3 tweenPos = new Vector3(currentPos.x, currentPos.y + translateDelta, currentPos.z);
					
				_translateAnimation = AnimatePosition.Do(gameObject, EZAnimation.ANIM_MODE.FromTo, currentPos, 
					tweenPos, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.3f, 0f, null,null);
            }
				
			//缩放动画
			if ( _scaleOnActive )
			{
				if ( _scaleAnimation != null )
					_scaleAnimation.Stop();

				_scaleAnimation = AnimateScale.Do(gameObject, EZAnimation.ANIM_MODE.By, Vector3.one,
					new Vector3(1.15f, 1.15f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.15f, 0f,
					null, null);
			}

			//切换动画
			if ( _tintOnActive )
			{
				if ( _transitColor != null )
					_transitColor.Stop();

				// The callback stores this.color in _origColor. Until it runs, _origColor keeps
				// its white default.
				_transitColor = FadeSprite.Do( (SpriteRoot)this, EZAnimation.ANIM_MODE.By, _tintColor, 
                    EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.15f, 0f,
					(anim) =>
					{			
						_origColor = this.color;
					},
					null);
			}
		}
		else
		{
			if ( _translateOnActive ) //还原位置
			{
				if ( _translateAnimation != null ) 
				{
					_translateAnimation.Stop();
					_translateAnimation = null;
				}

				// This restores the position captured at the last press, or the one from Awake if
				// no press has happened yet.
				transform.localPosition = _originalPos;
			}

			if ( _scaleOnActive )
			{
				if ( _scaleAnimation != null ) 
				{
					_scaleAnimation.Stop();
					_scaleAnimation = null;
				}

				transform.localScale = Vector3.one;
			}

			if ( _tintOnActive )
			{
				if ( _transitColor != null ) 
				{
					_transitColor.Stop();
					_transitColor = null;
				}

				SetColor(_origColor);
			}
		}
    }
}
