/*
 * Sets every material on this object's Renderers and its children's to one render queue at Start,
 * defaulting to 3000.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour
{
    public int _nRenderQueue;

    void Start()
    {
        Renderer[] rds = gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rds)
        {
            r.material.renderQueue = _nRenderQueue;
        }
    }

    public SetRenderQueue()
    {
        this._nRenderQueue = 3000;
    }
}
