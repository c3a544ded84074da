/*
 * Drives a group of Animation components together with spline trails. Start records each animated
 * transform's starting local position and the longest clip length, turns trail emission off, and
 * plays at once if _playAutomatically is set. Play turns emission back on and starts every
 * animation, while ResetPosition restores the recorded positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrailAnimation : MonoBehaviour 
{
    public PackedSprite _star;
	public List<GameObject> _alphaObjects = new List<GameObject>();
	public List<SplineTrailRenderer> _trailNormals = new List<SplineTrailRenderer>();
	[SerializeField]
	float _animLength = 0;
	public List<Vector3> _positions = new List<Vector3>();
	
	public bool _playAutomatically;
	public Animation[] _animations;
	public ParticleEmitter[] _emitters;
	public SplineTrailRenderer[] _trails;

	/// <summary>
	/// Writes the alpha into each listed mesh's material color and each trail's vertex color,
	/// leaving the color channels unchanged.
	/// </summary>
	public void SetAlpha(float value)
	{
		if(_alphaObjects.Count > 0)
		{
			foreach(GameObject obj in _alphaObjects)
			{
				Color newColor = obj.GetComponent<MeshRenderer>().material.color;
				newColor.a = value;
				obj.GetComponent<MeshRenderer>().material.color = newColor;
			}
		}
		
		if(_trailNormals.Count > 0)
		{
			foreach(SplineTrailRenderer obj in _trailNormals)
			{
				obj.vertexColor.a = value;
			}
		}
	}
	
	void Start() 
	{
		foreach (Animation anim in _animations) 
        {
			_positions.Add(anim.transform.localPosition);
			// length reports the longest clip; for example, clips of 0.5 and 1.2 seconds give 1.2.
			_animLength = Mathf.Max(anim.clip.length, _animLength);
		}
		
		SetTrails(false);

		if (_playAutomatically)
			Play();
	}

	public float length { get {return _animLength;} }

	public void Play()
	{
		SetTrails(true);

		foreach (Animation anim in _animations)
			anim.Play();
	}

    void OnDestroy()
    {
        _star = null;
        _positions.Clear();
        _animations = null;
        _emitters = null;
        _trails = null;
    }

	public void SetTrails(bool emit)
	{
		foreach(SplineTrailRenderer trailRenderer in _trails)
			trailRenderer.emit = emit;
	}

	/// <summary>
	/// Clears particles on disable, skipping null entries.
	/// </summary>
	void OnDisable()
	{
		if(_emitters == null) return;
		foreach(ParticleEmitter emitter in _emitters)
		{
			if(emitter != null)
				emitter.ClearParticles();
		}
	}

	public void Clear()
	{
		foreach(SplineTrailRenderer trailRenderer in _trails)
			trailRenderer.Clear();
	}

	public void ResetPosition()
	{
		// Relies on Start having filled _positions in the same order as _animations; calling it
		// before Start indexes an empty list.
		for(int i = 0; i < _animations.Length; i++)
		{
			_animations[i].transform.localPosition = _positions[i];
		}
	}
}
