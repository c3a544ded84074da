/*
 * Builds a map background under mapbg. Init first clears the old children, then loads the prefab
 * named in MapData, either through LPDownload or from Resources. It sets the depths of the
 * prefab's UITextures and either measures the map size or copies it from the data. Finally it
 * parents the prefab and writes the size back into the same MapData, which GetData also reports.
 */
using UnityEngine;
using System;
using System.Linq;

public class HorizontalMap : HorizontalObject
{
    [SerializeField]
    private GameObject _mapbg;

    private string strPrefabName;

    int allHeight = 100;
    int allWidth = 100;

    public GameObject mapbg {
        get { return _mapbg; }
    }

    public HorizontalMap()
        : base()
    {
     
    }

    override public void Init(LobbyData data, Transform anchor, HorizontalStage control = null)
    {
        base.Init(data, anchor, null);
        for (int i = 0; i < mapbg.transform.childCount; i++)
        {
            GameObject items = mapbg.transform.GetChild(i).gameObject;
            // Object.Destroy runs at the end of the frame, so childCount stays the same during
            // this loop and every old child gets removed.
            GameObject.Destroy(items);
        }

        var mapData = (MapData)data;
        strPrefabName = mapData.spriteName;

        GameObject obj;
        // A name containing "out" loads through LPDownload, but only while no NewStageLevelTool
        // exists. Every other name, and every load while the tool exists, comes from
        // Resources/Prefabs/Map.
        if (strPrefabName.Contains("out") && NewStageLevelTool.instance == null)
        {
            obj = LPDownload.instance.Load(LPDownload.eResourceType.MAP, strPrefabName) as GameObject;
            // A missing or broken map bundle gives null, and the map stays empty.
            if (obj == null)
            {
                // On this early return the old children are already gone and the map size and
                // MapData are left untouched.
                return;
            }
        }
        else
        {
            obj = Instantiate(Resources.Load(string.Format("Prefabs/Map/{0}", strPrefabName))) as GameObject;
        }

        if (NewStageLevelTool.instance != null)
        {
            var uiTextures = obj.GetComponentsInChildren<UITexture>();
            if (uiTextures != null && uiTextures.Length > 0)
            {
                // While NewStageLevelTool exists, height is the sum of all texture heights and
                // width is the last texture's width. For example, two 640 by 1136 textures give
                // 2272 high by 640 wide. All depths are set to 0.
                allHeight = 0;
                allWidth = 0;
                foreach (var item in uiTextures)
                {
                    allHeight += item.height;
                    allWidth = item.width;
                    item.depth = 0;
                }
            }
        }
        else
        {

            var uiTextures = obj.GetComponentsInChildren<UITexture>();
            if (uiTextures != null && uiTextures.Length > 0)
            {
                foreach (var item in uiTextures)
                {
                    // Outside the tool, textures whose object name contains "Texture" draw at
                    // depth 1, above the rest at 0. The size then comes from the saved MapData.
                    if (item.gameObject.name.Contains("Texture"))
                    {
                        item.depth = 1;
                    }
                    else
                    {
                        item.depth = 0;
                    }
                }
               
            }

            allHeight = mapData.allHeight;
            allWidth = mapData.allWidth;
        }


        obj.transform.SetParent(mapbg.transform);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = new Vector3(0f, -568, 0f);
        // After Init, the caller's MapData holds the size this object will also return from
        // GetData.
        mapData.allHeight = allHeight;
        mapData.allWidth = allWidth;

    }

    override public LobbyData MakeNewData()
    {
        MapData d = new MapData();
        return d;
    }
    override public LobbyData GetData()
    {
        MapData d = (MapData)base.GetData();
        d.spriteName = strPrefabName;
        d.allHeight = allHeight;
        d.allWidth = allWidth;
        return d;
    }
}
