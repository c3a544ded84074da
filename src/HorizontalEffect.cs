/*
 * Spawns the effect prefab named in an EffectData under the rotation transform and matches its
 * layers and sorting. GetData writes the name back, so a saved record recreates the same effect
 * through Init.
 */
using UnityEngine;


public class HorizontalEffect : HorizontalDeco
{
    [SerializeField]
    private GameObject _effect;
    public string _effectName;

    public GameObject effect
    {
        get
        {
            return _effect;
        }
    }

    public override void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        base.Init(data, anchor);

        // Throws if data is not an EffectData. The prefab path is "Prefabs/Effect/" plus the
        // stored name.
        EffectData _data = (EffectData)data;
        _effectName = _data._effectName;

        _effect = Instantiate(Resources.Load("Prefabs/Effect/" + _effectName)) as GameObject;
        _effect.transform.SetParent(_rotate);
        _effect.SetActive(true);
        _effect.layer = _rotate.gameObject.layer;
        setLayer();
        // SetParent keeps the world pose, so the local position and scale are reset afterwards to
        // sit exactly on _rotate.
        _effect.transform.localPosition = Vector3.zero;
        _effect.transform.localScale = Vector3.one;

        // Effects carrying their own LPRenderGroup keep their sorting. Any other effect has every
        // renderer, inactive ones included, moved to the LobbyMapDeco sorting layer.
        if (_effect.GetComponent<LPRenderGroup>() == null)
        {
            Renderer[] tempRender = _effect.GetComponentsInChildren<Renderer>(true);
            if (tempRender != null)
            {
                for (int i = 0, imax = tempRender.Length; i < imax; ++i)
                {
                    tempRender[i].sortingLayerName = "LobbyMapDeco";
                }
            }
        }

        // Only while the level tool exists, this adds a 150x150x5 trigger collider if none is
        // present. It also disables UIDragScrollView so drags on this object are not forwarded to
        // a scroll view.
        if (NewStageLevelTool.instance != null)
        {
            BoxCollider _bColider = GetComponent<BoxCollider>();
            if (_bColider == null)
            {
                _bColider = gameObject.AddComponent<BoxCollider>();
                _bColider.size = new Vector3(150f, 150f, 5f);
                _bColider.isTrigger = true;
            }
            UIDragScrollView _temp = GetComponent<UIDragScrollView>();
            if (_temp != null)
            {
                _temp.enabled = false;
            }
        }
    }

    void setLayer()
    {
        int gameobjectLayer = _rotate.gameObject.layer;
        Transform[] tfs = GetComponentsInChildren<Transform>();
        foreach (Transform tf in tfs)
        {
            tf.gameObject.layer = gameobjectLayer;
        }
    }

    public override LobbyData MakeNewData()
    {
        EffectData data = new EffectData();
        return data;
    }

    public override LobbyData GetData()
    {
        // The cast relies on the base building the record through MakeNewData, which here returns
        // an EffectData.
        EffectData data = (EffectData)base.GetData();
        data._effectName = _effectName;
        return data;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void clearEffect()
    {
        if( effect != null )
        {
            GameObject.Destroy(effect);
        }
    }
}
