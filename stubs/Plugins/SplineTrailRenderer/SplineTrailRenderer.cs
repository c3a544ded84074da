// Stand-in for the SplineTrailRenderer asset-store plugin (a trail mesh drawn behind a moving object),
// written from the callers in src/. It keeps the trail's points while it emits; nothing renders.
using System.Collections.Generic;
using UnityEngine;

public class SplineTrailRenderer : MonoBehaviour
{
	public bool emit = true;
	public float maxLength = 500f;
	public float fadeLengthBegin;
	public Color vertexColor = Color.white;

	readonly List<Vector3> points = new List<Vector3>();

	void LateUpdate()
	{
		if (emit)
			points.Add(transform.position);
	}

	public void Clear()
	{
		points.Clear();
	}
}
