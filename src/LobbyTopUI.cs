/*
 * Slides the heart, ruby and coin of the lobby top bar between a resting height and 88 units above
 * it with iTween. While highlighted, the bar's panel moves to a higher sorting layer. All three
 * items share one resting height, read from the ruby on first use. A tweened unhighlight slides
 * the items up, then a delayed call clears the highlight and snaps them back.
 */
using UnityEngine;
using XLua;

[Hotfix]
public class LobbyTopUI : LobbyUIBase
{
	public Transform heart;

	public Transform ruby;

	public Transform coin;

	/// <summary>
	/// Resting local y shared by all three items; it is valid only once isGotOrgY is set.
	/// </summary>
	private float orgY;

	private bool isGotOrgY;

	public void SetDepth(int value)
	{
		base.panel.depth = value;
	}

	public int GetDepth()
	{
		return base.panel.depth;
	}

	public void SetHighLight(bool value, bool useTween)
	{
		if (!useTween)
		{
			SetHighLight(value);
		}
		else if (value)
		{
			SetHighLight(true);
			Show(true, 0.3f);
		}
		else
		{
			Hide(true, 0.3f);
			// The string must match the method name, and 0.4s lets the 0.3s slide finish first.
			this.Invoke("HideHighLight", 0.4f);
		}
	}

	public override void SetHighLight(bool value)
	{
		base.SetHighLight(value);
		// Even without a highlight, the bar stays active while uiState has the TopUI flag.
		base.gameObject.SetActive(value || (LobbyUIControl.instance.uiState & UIState.TopUI) == UIState.TopUI);
	}

	private void HideHighLight()
	{
		SetHighLight(false);
		Show(false, 0f);
	}

	public void Show(bool useTween = true, float delay = 0f)
	{
		ShowHeart(useTween, 0f);
		ShowRuby(useTween, 0f);
		ShowCoin(useTween, 0f);
	}

	public void Hide(bool useTween = true, float delay = 0f)
	{
		HideHeart(useTween, 0f);
		HideRuby(useTween, 0f);
		HideCoin(useTween, 0f);
	}

	public void ShowHeart(bool useTween = true, float delay = 0f)
	{
		ShowItem(heart, useTween, delay);
	}

	public void HideHeart(bool useTween = true, float delay = 0f)
	{
		HideItem(heart, useTween, delay);
	}

	public void ShowRuby(bool useTween = true, float delay = 0f)
	{
		ShowItem(ruby, useTween, delay);
	}

	public void HideRuby(bool useTween = true, float delay = 0f)
	{
		HideItem(ruby, useTween, delay);
	}

	public void ShowCoin(bool useTween = true, float delay = 0f)
	{
		ShowItem(coin, useTween, delay);
	}

	public void HideCoin(bool useTween = true, float delay = 0f)
	{
		HideItem(coin, useTween, delay);
	}

	private void ShowItem(Transform item, bool useTween, float delay)
	{
		if (!isGotOrgY)
		{
			// This is read from the ruby for every item, so all three rest at the ruby's first
			// observed height.
			orgY = ruby.localPosition.y;
			isGotOrgY = true;
		}
		// Stops any running slide so the new one does not compete with it.
		iTween.Stop(item.gameObject);
		Vector3 localPosition = item.localPosition;
		// With no tween but a delay, the item still moves: for delay 0.5 it jumps up 88, then
		// snaps down after 0.5s with time 0.
		if (!useTween && delay <= 0f)
		{
			localPosition.y = orgY;
			item.localPosition = localPosition;
			return;
		}
		localPosition.y = orgY + 88f;
		item.localPosition = localPosition;
		iTween.MoveTo(item.gameObject, iTween.Hash(new object[10]
		{
			"y",
			orgY,
			"islocal",
			true,
			"time",
			(!useTween) ? 0f : 0.3f,
			"delay",
			delay,
			"easetype",
			iTween.EaseType.linear
		}));
	}

	private void HideItem(Transform item, bool useTween, float delay)
	{
		if (!isGotOrgY)
		{
			orgY = ruby.localPosition.y;
			isGotOrgY = true;
		}
		iTween.Stop(item.gameObject);
		Vector3 localPosition = item.localPosition;
		if (!useTween && delay <= 0f)
		{
			localPosition.y = orgY + 88f;
			item.localPosition = localPosition;
			return;
		}
		localPosition.y = orgY;
		item.localPosition = localPosition;
		iTween.MoveTo(item.gameObject, iTween.Hash(new object[10]
		{
			"y",
			orgY + 88f,
			"islocal",
			true,
			"time",
			(!useTween) ? 0f : 0.3f,
			"delay",
			delay,
			"easetype",
			iTween.EaseType.linear
		}));
	}
}
