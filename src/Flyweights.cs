/*
 * Keeps pools of reusable GameObject instances, one per entry in _templates, keyed by that entry's
 * index (sort). Start must run first, because it creates the idle lists that Acquire, Release and
 * Prepare look up. Prepare builds initialSize copies per template over several frames, then fires
 * completed. Acquire moves an idle or new copy to busy and activates it; Release finds the
 * template by object name and parks the copy as idle, or destroys it when the idle list is over
 * capacity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;
using UnityEngine;

public class Flyweights : MonoBehaviour {
    const int INITIAL_SIZE = 1;
    const int DEFAULT_CAPA = 7;
    private bool _started = false;
    public bool started { get { return _started; } }
    private Action _completed = () => { };

    public Action completed {
        set { _completed = value; }
    }

    /// <summary>
    /// initialSize is how many copies Prepare builds up front; capacity limits how many released
    /// copies stay idle.
    /// </summary>
    [Serializable]
    public class Template {
        public GameObject prefab;
        public int initialSize = INITIAL_SIZE;
        public int capacity = DEFAULT_CAPA;
    }
    [SerializeField]
    List<Template> _templates;

    public int _ctorPerFrame = 1;

    // 对象池中的实例必须存在，当释放到对象池中时只是调用SetActive(false)
    SortedList<int, List<Fly>> _idleEffects = new SortedList<int, List<Fly>>();
    /// <summary>
    /// Keys here are added by _AddToBusyList and removed by ReleaseAll, so a template has a busy
    /// list only after an Acquire.
    /// </summary>
    SortedList<int, List<Fly>> _busyEffects = new SortedList<int, List<Fly>>();

    void OnDestroy() {
        foreach (var template in _templates) {
            template.prefab = null;
        }
        foreach (int key in _idleEffects.Keys) {
            foreach (var fly in _idleEffects[key]) {
                fly.Destroy();
            }
            _idleEffects[key].Clear();
        }
        foreach (int key in _busyEffects.Keys) {
            foreach (var fly in _busyEffects[key]) {
                fly.Destroy();
            }
            _busyEffects[key].Clear();
        }
        _templates.Clear();
        _idleEffects.Clear();
        _busyEffects.Clear();
    }

    public bool HasBusy() {
        if (_busyEffects == null) {
            return false;
        }
        foreach (var ls in _busyEffects.Values) {
            if (ls != null && ls.Count > 0) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Takes the oldest idle copy (index 0) and instantiates only when none is left. A sort that
    /// Start never registered is logged, and nothing is created.
    /// </summary>
    public Fly Acquire(int sort) {
        List<Fly> ls = null;
        Fly fly;

        if (_idleEffects.TryGetValue(sort, out ls)) {
            // One released from its parent's OnDestroy went with that parent: it is no longer there to hand out.
            ls.RemoveAll(idle => !idle.go);
            if (ls.Count == 0) {
                fly = new Fly();
                fly.go = GameObject.Instantiate(_templates[sort].prefab);
                // Instantiate adds a (Clone) suffix; restoring the prefab name is what lets
                // Release match this object back to its template.
                fly.go.name = _templates[sort].prefab.name;
                fly.go.transform.parent = transform;
            } else {
                fly = ls[0];
                ls.RemoveAt(0);
            }
            _AddToBusyList(sort, fly);
            fly.go.SetActive(true);
            return fly;
        } else {
            Logger.LogError("sort does not exist. : " + sort + ", count : " + _idleEffects.Count);
        }
        return default(Fly);
    }

    /// <summary>
    /// When no busy list exists yet and capacity is 0 or less, the copy is not tracked, so
    /// releasing it later fails in _TransitIdleState.
    /// </summary>
    void _AddToBusyList(int sort, Fly fly) {
        List<Fly> ls = null;
        if (_busyEffects.TryGetValue(sort, out ls)) {
            if (ls == null) {
                ls = new List<Fly>();
                _busyEffects[sort] = ls;
            }
            ls.Add(fly);
        } else {
            if (_templates[sort].capacity > 0) {
                ls = new List<Fly>();
                ls.Add(fly);
                _busyEffects.Add(sort, ls);
            }
        }
    }

    /// <summary>
    /// Always works on the first remaining key. A successful Release removes ls[0] itself and a
    /// failed one is removed here, so every pass shrinks the list and the loop ends.
    /// </summary>
    public void ReleaseAll() {
        while (_busyEffects.Count > 0) {
            int key = _busyEffects.Keys[0];
            List<Fly> ls;
            _busyEffects.TryGetValue(key, out ls);
            while (ls != null && ls.Count > 0) {
                if (!Release(ls[0].go)) {
                    ls.RemoveAt(0);
                }
            }

            _busyEffects.Remove(key);
        }
    }

    public bool Release(Component co) {
        if (co == null) {
            return false;
        }
        return Release(co.gameObject);
    }

    /// <summary>
    /// Matching is by name only: the first template whose prefab name equals go.name gets the
    /// object, and false comes back when none does.
    /// </summary>
    public bool Release(GameObject go) {
        string name = go.name;
        for (int i = 0; i < _templates.Count; i++) {
            if (_templates[i].prefab == null) {
                continue;
            }
            if (_templates[i].prefab.name == name) {
                return _TransitIdleState(i, new Fly(go));
            }
        }
        return false;
    }

    /// <summary>
    /// Finds the busy entry by GameObject reference, not by Fly. Returns false without touching the
    /// object when sort has no busy or idle list, or when a live object is not in the busy list.
    /// </summary>
    bool _TransitIdleState(int sort, Fly fly) {
        // 标记空闲状态，
        List<Fly> ls = null;
        if (!_busyEffects.TryGetValue(sort, out ls)) {
            Logger.LogError("unable to find in busy effects : " + sort);
            return false;
        }
        if (ls == null) {
            Logger.LogError("busyobjects == null");
            ls = new List<Fly>();
            _busyEffects[sort] = ls;
        }

        bool found = false;
        for (int i = 0; i < ls.Count; i++) {
            Fly fly1 = ls[i];
            if (fly1.go && fly1.go.Equals(fly.go)) {
                ls.RemoveAt(i);
                found = true;
                break;
            }
        }
        if (!found && fly.go) {
            Logger.Log("unable to find in busy objects : " + fly.go.name);
            return false;
        }
        List<Fly> idleList;
        if (!_idleEffects.TryGetValue(sort, out idleList)) {
            Logger.LogError("unable to find in idle effects : " + sort);
            return false;
        }
        // With capacity 7, a release at 7 idle entries is still kept (8 in all) and the next one
        // is destroyed.
        if (idleList.Count > _templates[sort].capacity) {
            Destroy(fly.go);
        } else {
            fly.go.transform.parent = transform;
            fly.go.SetActive(false);
            idleList.Add(fly);
        }

        return true;
    }
    public void Prepare() {
        StartCoroutine(_Prepare());
    }
    /// <summary>
    /// i advances for null templates too, so idle-list keys stay equal to list indices; a null
    /// template just gets no list.
    /// </summary>
    public virtual void Start() {
        int i = 0;
        foreach (var template in _templates) {
            if (template == null)
            {
                i++;
                continue;
            }
            List<Fly> ls;
            if (!_idleEffects.TryGetValue(i, out ls)) {
                ls = new List<Fly>();
                _idleEffects.Add(i, ls);
            }
            i++;
        }
        _started = true;
    }

    /// <summary>
    /// Counts only idle copies and may include ones whose GameObject was destroyed, since those are
    /// pruned only in Acquire.
    /// </summary>
    public int CountOf(int sort) {
        List<Fly> ls;
        if (_idleEffects.TryGetValue(sort, out ls)) {
            return ls.Count;
        }
        return 0;
    }
    /// <summary>
    /// A template's copies are instantiated together, then one is deactivated per frame;
    /// initialSize 5 costs five frames.
    /// </summary>
    IEnumerator _Prepare() {
        // ps 减少cpu消耗
        foreach (var template in _templates) {
            var tmp = template;
            List<GameObject> widgets = new List<GameObject>(new GameObject[template.initialSize]).ConvertAll(delegate(GameObject go) {
                GameObject inst = GameObject.Instantiate<GameObject>(template.prefab);
                inst.name = template.prefab.name;
                return inst;
            });
            for (int i = 0; i < widgets.Count; i++) {
                var itr = widgets[i];
                itr.SetActive(false);
                if (_ctorPerFrame <= 0) {
                    yield return 0;
                    continue;
                }
                yield return 0;
            }
            // The SortedList indexer throws when the key is missing, so Prepare must follow Start.
            List<Fly> idles = _idleEffects[_templates.FindIndex((x) => x == tmp)];
            if (widgets.Count < template.initialSize) {
                idles.ForEach(delegate(Fly fly) {
                    if (widgets.Count < template.initialSize) {
                        widgets.Add(fly.go);
                    } else {
                        GameObject.Destroy(fly.go.gameObject);
                    }
                });
            }
            // Earlier idle entries are dropped from the list and replaced by the new copies, each
            // parented under the pool.
            idles.Clear();
            foreach (var widget in widgets) {
                widget.transform.parent = transform;
                idles.Add(new Fly(widget));
            }
        }
        _completed();
        yield break;
    }
}
