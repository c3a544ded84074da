/*
 * A scene object that holds a serialized list of UIAtlas and finds which atlas contains a named
 * sprite. Awake publishes the object through the static instance property, and OnDestroy empties
 * the list and resets instance to null. GetAtlas searches the list in order. Each member first
 * checks its XLua DelegateBridge and, when one is set, runs that instead of its own body.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using XLua;

public class AtlasManager : MonoBehaviour
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static AtlasManager _instance;
    [SerializeField]
    private List<UIAtlas> _lstAtlas = new List<UIAtlas>();

    private static DelegateBridge _c__Hotfix0_ctor;
    private static DelegateBridge __Hotfix0_get_instance;
    private static DelegateBridge __Hotfix0_set_instance;
    private static DelegateBridge __Hotfix0_Awake;
    private static DelegateBridge __Hotfix0_OnDestroy;
    private static DelegateBridge __Hotfix0_GetAtlas;

    public AtlasManager()
    {
        DelegateBridge _gen_hotfix = _c__Hotfix0_ctor;
        if(_gen_hotfix != null)
        {
            _gen_hotfix.__Gen_Delegate_Imp7(this);
        }
    }

    public static AtlasManager instance
    {
        get
        {
            DelegateBridge _gen_hotfix = __Hotfix0_get_instance;
            if(_gen_hotfix != null)
            {
                return (AtlasManager)_gen_hotfix.__Gen_Delegate_Imp123();
            }

            return AtlasManager._instance;
        }
        private set
        {
            DelegateBridge _gen_hotfix = __Hotfix0_set_instance;
            if(_gen_hotfix != null)
            {
                _gen_hotfix.__Gen_Delegate_Imp7(value);
                return;
            }
            
            AtlasManager._instance = value;
        }
    }

    private void Awake()
    {
        DelegateBridge _gen_hotfix = __Hotfix0_Awake;
        if(_gen_hotfix != null)
        {
            _gen_hotfix.__Gen_Delegate_Imp7(this);
            return;
        }

        instance = this;
    }

    private void OnDestroy()
    {
        DelegateBridge _gen_hotfix = __Hotfix0_OnDestroy;
        if(_gen_hotfix != null)
        {
            _gen_hotfix.__Gen_Delegate_Imp7(this);
            return;
        }


        _lstAtlas.Clear();
        _lstAtlas = null;
        // After this runs, instance returns null until another AtlasManager runs Awake.
        instance = null;
    }

    public UIAtlas GetAtlas(string name)
    {
        DelegateBridge _gen_hotfix = __Hotfix0_GetAtlas;
        if(_gen_hotfix != null)
        {
            return (UIAtlas)_gen_hotfix.__Gen_Delegate_Imp124(this, name);
        }

        // After OnDestroy the list is null, so lookups return null and do not throw.
        if (_lstAtlas == null)
            return null;

        // The first match in list order wins. For list [A, B] where both hold "icon", the result
        // is A. When no atlas has the sprite, the result is null.
        foreach (var atlas in _lstAtlas)
        {
            if (atlas.GetSprite(name) != null)
                return atlas;
        }
        return null;
    }
}
