#if !XLUA_GENERAL && !MONO_XLUA_ALLEGACY
using XLua;
#endif
using UnityEngine;

[ExecuteInEditMode]
public class LPVerticalLayoutGroup : MonoBehaviour
{
    public Vector2 cellSize;
    public int space;
    public bool upSideDown;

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
                vPos.y = (iChildCount*cellSize.y)*(upSideDown ? 1 : -1) 
                    + (upSideDown ? cellSize.y/2 : -cellSize.y/2) + space*iChildCount*(upSideDown ? 1 : -1);

                if(child.localPosition != vPos)
                {
                    child.localPosition = vPos;
                }
                
                iChildCount ++;
            }
            
        }

        size.x = cellSize.x;
        size.y = iChildCount*cellSize.y + space*(iChildCount-1);
        count = iChildCount;
    }
}
