// Stand-in for EZ GUI's controls (AutoSpriteControlBase, the button and progress bar the project renamed
// EZUIButton and EZUIProgressBar, UIListItem, UIScrollList) and the small types named in src/ (POINTER_INFO,
// ControlCopyFlags, IUIContainer, EZTransitionList, Rect3D with FromPoints/MultFast, TextureAnim). Written from the callers in src/.
using UnityEngine;

public struct POINTER_INFO
{
	public int id;
	public Vector3 devicePos;
	public bool active;
}

[System.Flags]
public enum ControlCopyFlags
{
	None = 0,
	All = -1
}

public interface IUIContainer
{
}

public class EZTransitionList
{
}

// A rectangle in 3D given by three corners; the fourth is implied.
public struct Rect3D
{
	public Vector3 topLeft;
	public Vector3 topRight;
	public Vector3 bottomLeft;
	public Vector3 bottomRight;

	public void FromPoints(Vector3 tl, Vector3 tr, Vector3 bl)
	{
		topLeft = tl;
		topRight = tr;
		bottomLeft = bl;
		bottomRight = tr + (bl - tl);
	}

	// Moves the corners by the matrix (no projection).
	public void MultFast(Matrix4x4 matrix)
	{
		topLeft = matrix.MultiplyPoint3x4(topLeft);
		topRight = matrix.MultiplyPoint3x4(topRight);
		bottomLeft = matrix.MultiplyPoint3x4(bottomLeft);
		bottomRight = matrix.MultiplyPoint3x4(bottomRight);
	}
}

public class TextureAnim
{
	public string name;
}

public abstract class AutoSpriteControlBase : AutoSpriteBase
{
	protected SpriteText spriteText;
	protected string m_text = "";
	protected bool m_controlIsEnabled = true;

	public virtual string Text
	{
		get { return m_text; }
		set
		{
			m_text = value ?? "";
			if (spriteText != null)
				spriteText.Text = m_text;
		}
	}

	public SpriteText TextObj
	{
		get { return spriteText; }
	}

	public virtual bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public virtual void OnInput(ref POINTER_INFO ptr) { }

	public virtual void Copy(SpriteRoot s, ControlCopyFlags flags)
	{
		base.Copy(s);
		AutoSpriteControlBase c = s as AutoSpriteControlBase;
		if (c != null)
		{
			Text = c.Text;
			m_controlIsEnabled = c.m_controlIsEnabled;
		}
	}

	public virtual void FindOuterEdges() { }
}

// EZ GUI's UIButton; states 0 normal, 1 over, 2 active (pressed), 3 disabled.
public class EZUIButton : AutoSpriteControlBase
{
	protected int m_state;

	// The script and method the button calls when tapped, as set in the inspector (properties here, so that the
	// stand-in's filling-in of a scene's blank fields leaves them as the host's button table sets them).
	public MonoBehaviour scriptWithMethodToInvoke { get; set; }
	public string methodToInvoke { get; set; } = "";

	// The host's click stands for EZ GUI's tap: an enabled button calls its script's method.
	void OnClick()
	{
		if (m_controlIsEnabled && scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0f);
	}

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			SetState(value ? 0 : 3);
		}
	}

	public virtual void SetState(int index)
	{
		m_state = index;
	}
}

// EZ GUI's UIProgressBar.
public class EZUIProgressBar : AutoSpriteControlBase
{
	protected float m_value;

	public float Value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}

public class UIScrollList : MonoBehaviour, IUIContainer
{
}

public class UIListItem : AutoSpriteControlBase
{
	public bool activeOnlyWhenSelected = true;
	protected bool m_selected;
	protected int m_index;
	protected UIScrollList m_list;

	public bool selected
	{
		get { return m_selected; }
		set { m_selected = value; }
	}

	public int Index
	{
		get { return m_index; }
		set { m_index = value; }
	}

	public void SetList(UIScrollList list)
	{
		m_list = list;
	}

	public UIScrollList GetScrollList()
	{
		return m_list;
	}

	public void FindText()
	{
		if (spriteText == null)
			spriteText = GetComponentInChildren<SpriteText>();
	}

	public bool IsContainer()
	{
		return false;
	}

	public static UIListItem Create(string name, Vector3 pos)
	{
		return Create(name, pos, Quaternion.identity);
	}

	public static UIListItem Create(string name, Vector3 pos, Quaternion rotation)
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		go.transform.rotation = rotation;
		return go.AddComponent<UIListItem>();
	}
}
