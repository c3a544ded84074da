/*
 * Base component that caches GameObjects per index, acquiring each one from a shared static
 * Flyweights pool on first request and releasing it back when removed or destroyed. The pool and
 * the current Stage are static and are set together by NewStage, so every instance draws from the
 * same stage's pool, and GetObject returns null until a pool is set. CheckStageClear starts the
 * stage clear once no events, ready jewels or hyper bangs remain.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageObject : MonoBehaviour
{
	#region Public Functions
	public StageObject ()
	{
		_dictObjects = new Dictionary<Fly.Indexer, GameObject> ();
	}

	public static Flyweights flyweights {
		get {
			return _flyweights;
		}
		set {
			_flyweights = value;
		}
	}

	public static void NewStage(Stage s)
    {
      _stage = s;

      _flyweights = s.flyweights;
    }

    /// <summary>
    /// Returns the cached object for the index or acquires a new one from the pool. A falsy
    /// acquired object is returned but not cached, so the next call tries the pool again.
    /// </summary>
    public GameObject GetObject(Fly.Indexer index)
    {
	  if (flyweights == null || _dictObjects == null)
		  return null;

      GameObject obj = null;
      if (_dictObjects.TryGetValue (index, out obj))
		  return obj;

      obj = (GameObject)flyweights.Acquire((int)index);

      if(obj)
        _dictObjects[index] = obj;

      return obj;
    }

	public T GetObject<T>(Fly.Indexer index) where T : Component
    {
      GameObject obj = this.GetObject(index);
      return obj ? obj.GetComponent<T>() : null;
    }

    public void RemoveObject(Fly.Indexer index)
    {
	  // When the pool reports no busy objects, nothing is released and the cache entry stays in
	  // place.
	  if (flyweights == null || !flyweights.HasBusy ())
		  return;

      GameObject obj = null;
      if(_dictObjects != null && _dictObjects.TryGetValue (index, out obj)){
        if(obj)
          flyweights.Release(obj);
        _dictObjects.Remove(index);
      }
    }

    public void RemoveAllObject()
    {
      // With no busy pool objects the cache is only emptied and nothing is released.
      if (flyweights == null || !flyweights.HasBusy ()) {
        if(_dictObjects != null)
          _dictObjects.Clear ();
			return;
	  }

      if (_dictObjects != null) {
        foreach (var index in _dictObjects.Keys) {
          if (_dictObjects [index] != null)
            flyweights.Release (_dictObjects [index]);
        }
        _dictObjects.Clear ();
      }
	}

	public bool ContainObject(Fly.Indexer index) {
		if (flyweights == null || _dictObjects == null)
			return false;
		return _dictObjects.ContainsKey (index);
	}

    /// <summary>
    /// Also nulls the static pool and stage, which detaches every instance until the next NewStage.
    /// </summary>
    public virtual void OnDestroy()
    {
      RemoveAllObject();
      _stage = null;
	  _dictObjects = null;
	  _flyweights = null;
    }

    public void CheckStageClear()
    {
        if (!_stage.isFinished && !_stage.HasEvent() && _stage.cleared && Jewel.readyCount == 0 && _stage.hyperBangCount == 0)
            _stage.ProcessStageClear();
    }

    #endregion
    private static Flyweights _flyweights;
    public Dictionary<Fly.Indexer, GameObject> _dictObjects;
    #region Protected

    protected static Stage _stage = null;

    #endregion
}
