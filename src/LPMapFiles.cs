/*
 * Keeps text-asset maps alive across scene loads and returns the first one whose name matches, or
 * null.
 */
using UnityEngine;

public class LPMapFiles : MonoBehaviour {
	public TextAsset[] _maps;

	void Awake()
	{
		DontDestroyOnLoad (this); 	
		}
	
	public TextAsset GetMapData(string name)
	{
		if (_maps != null && _maps.Length > 0) {
			foreach (TextAsset value in _maps) {
				if (value != null && value.name == name) { 
					return value;
				}
			}
		}
		Logger.Log ("_maps is null");
		return null;
	}
		
}
