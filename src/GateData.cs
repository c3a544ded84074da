/*
 * Button record carrying a stage number, which defaults to 1.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GateData : ButtonData
{
	public int stage = 1;
}
