/*
 * Controls the visuals for opening a bonus level. Start hides the level, bonus, curtain, animation
 * and lights objects. ShowOpenBonusLevel runs a coroutine that ends on its first step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpenBonusLevel : MonoBehaviour
{
	public UISprite _level;

	public UISprite _bonus;

	public UITexture _curtain;

	public GameObject _lights;

	public UISpriteAnimation _ani;

	private void Start()
	{
		_level.gameObject.SetActive(false);
		_bonus.gameObject.SetActive(false);
		_curtain.gameObject.SetActive(false);
		_ani.gameObject.SetActive(false);
		_lights.SetActive(false);
	}

	private void OnDestroy()
	{
		_level = null;
		_bonus = null;
		_curtain = null;
		_ani = null;
		_lights = null;
	}

	public void ShowOpenBonusLevel(List<HorizontalButton> buttons, Action next)
	{
		StartCoroutine(_showOpenBonusLevel(buttons, next));
	}

	/// <summary>
	/// The coroutine yields break at once, so it does nothing with buttons or next.
	/// </summary>
	private IEnumerator _showOpenBonusLevel(List<HorizontalButton> buttons, Action next)
	{
		yield break;
	}
}
