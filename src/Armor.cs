/*
 * Armor piece that absorbs hits: Init sets durability to 1, each SingleBang or MultiBang spends
 * one point, and only a hit at zero reaches MainBody's handling. A static counter tracks armors
 * between Init and OnDestroy.
 */
using UnityEngine;

public class Armor : MainBody
{
	#region Unity Inspector
	[SerializeField] private SpriteText _textDurability;
	#endregion

	#region Public Field
	public override int durability
	{
		get
		{
			return base.durability;
		}
		set
		{
			if(durability == value)
				return;

			base.durability = value;

			if(_textDurability != null)
				_textDurability.Text = durability.ToString();

			if(value > 0)
			{
				if(!_anchor.gameObject.activeSelf)
					_anchor.gameObject.SetActive(true);

				image.SetFrame(0, 0);
			}
			else
			{
				// At zero the anchor hides at once, while the broken frame appears 0.1 s later
				// through Invoke by method name, so renaming ShowBrokenImage breaks that step.
				if(_anchor.gameObject.activeSelf)
					_anchor.gameObject.SetActive(false);

				// 0.1초 텀을 준다.
				Invoke("ShowBrokenImage", 0.1f);
			}
		}
	}
	#endregion

	#region Inner Method
	private void ShowBrokenImage()
	{
		image.SetFrame(0, 1);
	}
	#endregion

	#region Override Method
	public override void OnDestroy()
	{
		_textDurability = null;
		_anchor = null;
		// isActivated guards the counter, so repeated Init or OnDestroy calls change armorCount at
		// most once in each direction.
		if(isActivated)
		{
			isActivated = false;
			Armor.armorCount--;
		}
		
		base.OnDestroy();
	}

	public override void Init(Stage s, BaseHold b, bool isBisym = false)
	{
		base.Init(s, b, isBisym);

		durability = 1;

		if(!isActivated)
		{
			isActivated = true;
			Armor.armorCount++;
		}
	}

	public override void SetExposedEffectAlpha(float a, bool isRising)
	{
		base.SetExposedEffectAlpha(a, isRising);
	}

	/// <summary>
	/// 1회의 타격을 입었을 때 호출되는 함수
	/// </summary>
	public override void SingleBang()
	{
		// Example: at 1, a hit drops it to 0 and shows the broken state; the next hit goes to the
		// base.
		if(durability > 0)
			durability--;
		else
			base.SingleBang();
	}

	public override void MultiBang()
	{
		if(durability > 0)
			durability--;
		else
			base.MultiBang();
	}
	#endregion

	#region Public Static Field
	public static int armorCount = 0;
	#endregion

	#region Private Field
	private bool isActivated = false;
	#endregion
}
