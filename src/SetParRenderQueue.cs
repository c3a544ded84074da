/*
 * Applies one render queue value to every shared material of the renderers under this object, in
 * edit mode as well. Start caches the renderers and applies the value, and Update reapplies it
 * only when mRendererQueue changes. Shared materials are changed, so other objects using them are
 * affected too.
 */
using UnityEngine;
[ExecuteInEditMode]
public class SetParRenderQueue : MonoBehaviour
{

    public int mRendererQueue = 3000;
    Renderer[] mRd;

    private int preMrendererQueue = 0;

    void Start()
    {
        preMrendererQueue = mRendererQueue;
        // Renderers are collected only once, so children added after Start are not updated.
        mRd = GetComponentsInChildren<Renderer>();
        updateQueue();
    }
    void Update()
    {
        if (preMrendererQueue != mRendererQueue)
        {
            preMrendererQueue = mRendererQueue;
            updateQueue();
        }
    }

    void updateQueue()
    {
        // This overwrites the field. From 3000, Start applies 3012, and the next Update sees that
        // the field differs from preMrendererQueue and applies it once more.
        if (NewStageLevelTool.instance != null)
        {
            mRendererQueue = 3012;
        }

        if (mRd != null && mRd.Length > 0)
        {
            foreach (Renderer r in mRd)
            {
                if (r != null && r.sharedMaterials != null && r.sharedMaterials.Length > 0)
                {
                    foreach (Material sr in r.sharedMaterials)
                    {
                        if (sr != null)
                        {
                            sr.renderQueue = mRendererQueue;
                        }
                    }
                }
            }
        }
    }
}
