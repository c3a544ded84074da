using UnityEngine;

/// <summary>
/// A row of MapInfoTool's background list: the name of a background prefab.
/// </summary>
public class BackgroundListItem : MonoBehaviour
{
    public string fileName;
}
