/*
 * Stacks active children in one column from y = 0, every 0.1 s while enabled and in edit mode, and
 * reports column size and active count.
 */
using UnityEngine;
using XLua;

[ExecuteInEditMode]
public class LBVerticalLayoutGroup : MonoBehaviour {
    public Vector2 cellSize;
    public int space;
    public bool upSideDown;
    public Vector2 size;
    public int count;

    void Start() {
        UpdateList();
    }
    void OnEnable() {
        InvokeRepeating("UpdateList", 0, 0.1f);
    }

    void OnDisable() {
        CancelInvoke("UpdateList");
    }
    void UpdateList() {
        int valids = 0;
        for (int i = 0; i < transform.childCount; ++i) {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf) {
                // Downward by default: with cellSize.y 40 and space 5, the second active child
                // sits at -40 - 20 - 5 = -65.
                Vector3 localPosition = Vector3.zero;
                localPosition.y += valids * cellSize.y * (upSideDown ? 1 : -1)
                    + (upSideDown ? cellSize.y / 2 : -cellSize.y / 2)
                    + space * valids * (upSideDown ? 1 : -1);
                if (child.localPosition != localPosition) {
                    child.localPosition = localPosition;
                }
                valids++;
            }
        }
        size.x = cellSize.x;
        size.y = valids * cellSize.y + space * (valids - 1);
        count = valids;
    }
}
