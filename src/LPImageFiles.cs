/*
 * Keeps textures alive across scene loads and returns the first one whose name matches, or null.
 */
using UnityEngine;

public class LPImageFiles : MonoBehaviour {

	public Texture2D[] _images;
	public string _id = string.Empty;

	void Awake()
	{
		DontDestroyOnLoad (this); 	
	}

	public Texture2D GetImageData(string name)
	{
		if (_images != null && _images.Length > 0) {
			foreach (Texture2D value in _images) {
				if (value != null && value.name == name) { 
					return value;
				}
			}
		}
		Logger.Log ("_images is null");
		return null;
	}

	public uint GetID(){
		// Convert.ToUInt32 throws on an empty, non-numeric or out-of-range _id.
		return System.Convert.ToUInt32(_id);
	}
}
