/*
 * Road piece record: position and angle vectors, a prefix string, category and width.
 */
using UnityEngine;
using System.Xml.Serialization;

public class RoadData
{
	public Vector3 pos = Vector3.zero;
	public Vector3 angle = Vector3.zero;
	public string prefix;
	public int category;
	public float width = 0.0f;
}
