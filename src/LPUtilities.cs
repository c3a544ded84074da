/*
 * Static helpers that load prefabs from Resources, set local z positions, and apply a layer or
 * sorting layer across objects. The three loaders share one path: load, instantiate, and rename
 * the instance to the asset's name. On any failure they log and return null.
 */
using UnityEngine;
using System.Collections.Generic;

public class LPUtilities
{
    /// <summary>
    /// Renaming to the asset name drops the "(Clone)" suffix that Unity gives instances. Returns
    /// null when the path has no resource or the resource is not a GameObject.
    /// </summary>
    public static GameObject Instantiate(string path)
    {
        Object _asset = Resources.Load(path);
        if (_asset == null)
        {
            Logger.Log("File is not found. : " + path);
            return null;
        }

        GameObject obj = Object.Instantiate(_asset) as GameObject;
        if (obj == null)
        {
            Logger.Log("Instantiating a prefab is failed. : " + _asset.name);
            _asset = null;
            return null;
        }
        obj.name = _asset.name;
        _asset = null;

        return obj;
    }

    public static T Instantiate<T>(string path) where T : Component
    {
        Object _asset = Resources.Load(path);
        if (_asset == null)
        {
            Logger.Log("File is not found. : " + path);
            return null;
        }

        GameObject obj = Object.Instantiate(_asset) as GameObject;
        if (obj == null)
        {
            Logger.Log("Instantiating a prefab is failed. : " + _asset.name);
            _asset = null;
            return null;
        }
        obj.name = _asset.name;
        _asset = null;

        // GetComponent looks only at the root object, not its children.
        T component = obj.GetComponent<T>();
        if (component == null)
        {
            Logger.Log("Finding " + typeof(T) + " Component is failed.");
            return null;
        }
        return component;
    }

    /// <summary>
    /// Works like Instantiate&lt;T&gt;, but the instance is placed under anchor at the local origin
    /// with unit scale and left inactive, so the caller must activate it; local rotation is not
    /// reset.
    /// </summary>
    public static T InstPrefab<T>(Transform anchor, string path) where T : Component
    {
        Object _prefab = Resources.Load(path);
        if (_prefab == null)
        {
            Logger.LogError("File is not found. : " + path);
            return null;
        }

        GameObject obj = Object.Instantiate(_prefab) as GameObject;
        if (obj == null)
        {
            Logger.LogError("Instantiating a prefab is failed. : " + _prefab.name);
            _prefab = null;
            return null;
        }
        obj.name = _prefab.name;
        _prefab = null;

        T component = obj.GetComponent<T>();
        if (component == null)
        {
            Logger.Log("Finding " + typeof(T) + " Component is failed.");
            return null;
        }

        obj.transform.parent = anchor;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(false);

        return component;
    }

    public static void SetLocalZPosition(GameObject gameObject, float z)
    {
        // Vector3 is a value type, so the position is copied, changed and assigned back.
        var pos = gameObject.transform.localPosition;
        pos.z = z;
        gameObject.transform.localPosition = pos;
    }

    public static void SetLocalZPosition(Transform trans, float z)
    {
        var pos = trans.localPosition;
        pos.z = z;
        trans.localPosition = pos;
    }

    // 改变GameObject包含子物件的layer
    public static void ChangeLayer(GameObject target, int layer)
    {
        if (target == null) return;

        target.layer = layer;

        for (int i = 0; i < target.transform.childCount; i++)
        {
            GameObject obj = target.transform.GetChild(i).gameObject;
            if (obj != null)
            {
                ChangeLayer(obj, layer);
            }
        }
    }

    /// <summary>
    /// A null list does nothing, but every element in a list must be non-null.
    /// </summary>
    public static void SetSortingLayerName(List<UIPanel> list, string value)
    {
        if (list != null)
        {
            for (int i = 0, imax = list.Count; i < imax; ++i)
            {
                list[i].sortingLayerName = value;
            }
        }
    }

    public static void SetSortingLayerName(List<Renderer> list, string value)
    {
        if (list != null)
        {
            for (int i = 0, imax = list.Count; i < imax; ++i)
            {
                list[i].sortingLayerName = value;
            }
        }
    }
}
