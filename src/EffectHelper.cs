using UnityEngine;

/// <summary>
/// Effects a button can show, lowest first.
/// </summary>
public enum EffectPriorityConstant
{
	PressDown,
	TutorialContent
}

public static class EffectHelper
{
	/// <summary>
	/// TutorialContent plays the button's attention animation, as PetGrowthView does with its
	/// upgrade button; PressDown stops it, leaving the button's own press effect.
	/// </summary>
	public static void ShowBtnEffect(GameObject btn, EffectPriorityConstant priority)
	{
		Animator animator = btn.GetComponent<Animator>();
		if (animator != null)
		{
			animator.enabled = priority == EffectPriorityConstant.TutorialContent;
		}
	}
}
