/*
 * Switches the panel's sorting layer between "9" and "LobbyUI" only when the highlight state
 * changes.
 */
using UnityEngine;
using XLua;

[Hotfix]
public class LobbyUIBase : MonoBehaviour
{
	public UIPanel panel;

	private bool mIsHighLighted;

	public virtual void SetHighLight(bool value)
	{
		if (mIsHighLighted != value)
		{
			mIsHighLighted = value;
			if (value)
			{
				panel.sortingLayerName = "9";
			}
			else
			{
				panel.sortingLayerName = "LobbyUI";
			}
		}
	}
}
