/*
 * Plain field classes for lobby scenery with no behaviour: DecoData gives a sprite name, depth and
 * flip, AniData, SpriteData and BalloonData extend it with their own extra fields, and MapData
 * repeats those fields plus an overall width and height.
 */
using UnityEngine;
using System.Xml.Serialization;

public class DecoData : LobbyData
{
	public string spriteName;
	public int depth;
	public UISprite.Flip flip = UISprite.Flip.Nothing;
}

public class MapData : LobbyData
{
	public string spriteName;
	public int allHeight;
	public int allWidth;
	public int depth;
	public UISprite.Flip flip = UISprite.Flip.Nothing;
}

public class AniData : DecoData
{
	public string aniState = string.Empty;
	public float speed = 1.0f;
	public UIWidget.Pivot pivot = UIWidget.Pivot.Center;
}

public class SpriteData : DecoData
{
	public int fps = 30;
}

public class BalloonData : DecoData
{
	public int width = 125;
	public int height = 98;
	public string text = "None";
	public int size = 22;
}
