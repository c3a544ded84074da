/*
 * Base component with empty virtual handlers for press, release, drag, hover, select, click,
 * double-click and drop. Each event comes in two forms: one ending in 1 that takes a target
 * GameObject, and one ending in 0 that takes no argument. Subclasses override just the handlers
 * they need, and any left alone does nothing.
 */
using UnityEngine;

public class LPGlobalTouchListener : MonoBehaviour {
    /// <summary>
    /// Only this handler gives target a default of null, so callers may omit it.
    /// </summary>
    public virtual void OnUnPressed1(GameObject target = null)
    {
    }

    public virtual void OnUnPressed0()
    {
    }

    public virtual void OnPressed1(GameObject target)
    {
    }

    public virtual void OnPressed0()
    {
    }

    public virtual void OnDragStart1(GameObject target)
    {
    }

    public virtual void OnDragStart0()
    {
    }

    public virtual void OnDragOver1(GameObject target)
    {
    }

    public virtual void OnDragOver0()
    {
    }

    public virtual void OnDragOut1(GameObject target)
    {
    }

    public virtual void OnDragOut0()
    {
    }

    public virtual void OnDrag1(GameObject target)
    {
    }

    public virtual void OnDrag0()
    {
    }

    public virtual void OnDragEnd1(GameObject target)
    {
    }

    public virtual void OnDragEnd0()
    {
    }

    public virtual void OnHover1(GameObject target)
    {
    }

    public virtual void OnHover0()
    {
    }

    public virtual void OnSelect1(GameObject target)
    {
    }

    public virtual void OnSelect0()
    {
    }

    public virtual void OnClick1(GameObject target)
    {
    }

    public virtual void OnClick0()
    {
    }

    public virtual void OnDoubleClick1(GameObject target)
    {
    }

    public virtual void OnDoubleClick0()
    {
    }

    public virtual void OnDrop1(GameObject target)
    {
    }

    public virtual void OnDrop0()
    {
    }
}
