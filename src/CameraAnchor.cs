/*
 * Holds a camera reference; its Awake, Start and Update are empty.
 */
using UnityEngine;

public class CameraAnchor : MonoBehaviour
{
	public Camera cam;

	private void Awake()
	{
	}

	private void Start()
	{

	}

	private void Update()
	{
	}
}
