// Stand-in for EZ GUI's SpriteText (a bitmap-font text mesh), written from the callers in src/. Nothing
// renders; widths are measured as characterSize per character.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public float characterSize = 1f;

	public string Text
	{
		get { return text; }
		set
		{
			text = value ?? "";
			UpdateMesh();
		}
	}

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public float TotalWidth
	{
		get { return GetWidth(text); }
	}

	public virtual void Start() { }

	public void SetColor(Color c)
	{
		color = c;
	}

	public float GetWidth(string str)
	{
		return str == null ? 0f : str.Length * characterSize;
	}

	public void UpdateMesh() { }
}
