/*
 * Applies the sorting order once in Start, either to a UIPanel, added if missing, when isUI is
 * true, or otherwise to every Renderer on this object and its children; changing order afterwards
 * has no effect.
 */
using UnityEngine;

public class NguiDepth : MonoBehaviour {
	
	public int order;
	
	public bool isUI = true;

	// Use this for initialization
	void Start()
	{
		if (isUI)
		{
			UIPanel panel = GetComponent<UIPanel>();
			if (panel == null)
			{
				panel = gameObject.AddComponent<UIPanel>();
			}
			panel.sortingOrder = order;
		}
		else
		{
			Renderer[] arrRenderer = GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in arrRenderer)
			{
				renderer.sortingOrder = order;
			}
		}
	}
}
