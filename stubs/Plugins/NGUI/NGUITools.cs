// Stand-in for NGUI (the asset-store UI toolkit): NGUITools and NGUIMath helpers, atlases, sprite data, fonts
// and the camera/anchor components the scenes carry. Written from the game's callers.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of the prefab (an empty object without one) under the parent, at the parent's origin, on its layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (prefab != null) ? (GameObject)Object.Instantiate(prefab) : new GameObject();
		if (prefab != null) go.name = prefab.name;
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = FindOn<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}

	// Looks only at the components the object has (GetComponents adds none).
	static T FindOn<T>(GameObject go) where T : Component
	{
		T[] comps = go.GetComponents<T>();
		return comps.Length > 0 ? comps[0] : null;
	}

	/// <summary>The first enabled camera on the layer (the UI camera of that layer's widgets).</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (GameObject root in Engine.Roots)
		{
			foreach (Camera cam in root.GetComponentsInChildren<Camera>())
			{
				if (cam.enabled && cam.gameObject.layer == layer) return cam;
			}
		}
		return null;
	}

	/// <summary>A box collider sized to the object's widgets.</summary>
	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		if (go == null) return null;
		BoxCollider box = FindOn<BoxCollider>(go);
		if (box == null) box = go.AddComponent<BoxCollider>();
		UpdateWidgetCollider(go);
		return box;
	}

	public static void UpdateWidgetCollider(GameObject go)
	{
		if (go == null) return;
		BoxCollider box = FindOn<BoxCollider>(go);
		if (box == null) return;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform);
		box.center = b.center;
		box.size = new Vector3(b.size.x, b.size.y, 0f);
	}
}

public static class NGUIMath
{
	/// <summary>The position of a descendant's origin in the space of an ancestor (scale and position; no rotation).</summary>
	public static Vector3 RelativePosition(Transform relativeTo, Transform t)
	{
		Vector3 p = Vector3.zero;
		for (Transform cur = t; cur != null && cur != relativeTo; cur = cur.parent)
		{
			p = Vector3.Scale(p, cur.localScale) + cur.localPosition;
		}
		return p;
	}

	/// <summary>
	/// The bounds of the active widgets under content, in relativeTo's space; empty bounds at content's
	/// origin when there are none.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		bool found = false;
		Bounds bounds = new Bounds(RelativePosition(relativeTo, content), Vector3.zero);
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (w == null || !w.enabled || !w.gameObject.activeInHierarchy) continue;
			Vector4 d = w.drawingDimensions;
			Vector3 scale = Vector3.one;
			for (Transform cur = w.transform; cur != null && cur != relativeTo; cur = cur.parent) scale = Vector3.Scale(scale, cur.localScale);
			Vector3 origin = RelativePosition(relativeTo, w.transform);
			Vector3 a = origin + new Vector3(d.x * scale.x, d.y * scale.y, 0f);
			Vector3 b = origin + new Vector3(d.z * scale.x, d.w * scale.y, 0f);
			if (!found)
			{
				bounds = new Bounds(a, Vector3.zero);
				found = true;
			}
			bounds.Encapsulate(a);
			bounds.Encapsulate(b);
		}
		return bounds;
	}
}

public class UISpriteData
{
	public string name = "Sprite";
	public int x = 0;
	public int y = 0;
	public int width = 0;
	public int height = 0;
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value ?? new List<UISpriteData>(); } }

	/// <summary>
	/// The sprite of that name, or null. An atlas with no sprites at all stands for art that is not
	/// shipped: it answers every name with a blank sprite.
	/// </summary>
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in mSprites)
		{
			if (sd != null && sd.name == name) return sd;
		}
		if (mBlank == null) mBlank = new Dictionary<string, UISpriteData>();
		if (mSprites.Count > 0) return null;
		UISpriteData blank;
		if (!mBlank.TryGetValue(name, out blank))
		{
			blank = new UISpriteData();
			blank.name = name;
			mBlank[name] = blank;
		}
		return blank;
	}

	Dictionary<string, UISpriteData> mBlank;
}

public class UIFont : MonoBehaviour { }

public class UIOrthoCamera : MonoBehaviour { }

public class UIAnchor : MonoBehaviour { }
