/*
 * Keeps its GameObject alive across scene loads, then removes this component.
 */
using UnityEngine;

public class AutoDonotDestroy : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		Destroy(this);
	}
}
