/*
 * Stores one sorting layer name and applies it to three lists of skeleton renderers, particle
 * renderers and UIPanels through LPUtilities.
 */
using System.Collections.Generic;
using UnityEngine;

public class LPRenderGroup : MonoBehaviour
{
    [HideInInspector]
    public List<Renderer> skeletonRenderers;
    [HideInInspector]
    public List<Renderer> particleRenderers;
    [HideInInspector]
    public List<UIPanel> uIPanels;

    [SerializeField][HideInInspector]
    private string _sortingLayerName = "Default";

    public string GetSortingLayerName()
    {
        return _sortingLayerName;
    }

    public void SetSortingLayerName(string value)
    {
        // An unchanged name is skipped, so only real changes touch the three lists.
        if (_sortingLayerName != value)
        {
            _sortingLayerName = value;
            LPUtilities.SetSortingLayerName(skeletonRenderers, value);
            LPUtilities.SetSortingLayerName(particleRenderers, value);
            LPUtilities.SetSortingLayerName(uIPanels, value);
        }
    }
}
