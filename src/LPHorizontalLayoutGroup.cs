#if !XLUA_GENERAL && !MONO_XLUA_ALLEGACY
using XLua;
#endif
using UnityEngine;

[ExecuteInEditMode]
public class LPHorizontalLayoutGroup : MonoBehaviour
{
    public Vector2 cellSize;
    public int space;
    public bool rightToLeft;

    public Vector2 size;
    public int count;

    // Use this for initialization
    void Start()
    {
        UpdateList();
    }

    void OnEnable()
    {
        InvokeRepeating("UpdateList",0,0.1f);
    }

    void OnDisable()
    {
        CancelInvoke("UpdateList");
    }

    void UpdateList()
    {
        // get active count
        int iChildCount = 0;
        for (int i = 0; i < transform.childCount; i ++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                Vector3 vPos = Vector3.zero;
                vPos.x = (iChildCount*cellSize.x)*(rightToLeft ? -1 : 1) 
                    + (rightToLeft ? -cellSize.x/2 : cellSize.x/2) + space*iChildCount*(rightToLeft ? -1 : 1);


                if(child.localPosition != vPos)
                {
                    child.localPosition = vPos;
                }
                
                iChildCount ++;
            }
            
        }

        size.x = iChildCount*cellSize.x + space*(iChildCount-1);
        size.y = cellSize.y;
        count = iChildCount;
    }
}
