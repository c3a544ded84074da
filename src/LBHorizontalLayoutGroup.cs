/*
 * Lays out active children in one row, every 0.1 s while enabled and also in edit mode, and
 * reports row size and active count.
 */
using UnityEngine;
using XLua;
[ExecuteInEditMode]
public class LBHorizontalLayoutGroup : MonoBehaviour {
    public Vector2 cellSize;
    public int space;
    public bool leftToRight;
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
            // Inactive children keep their position and take no slot.
            if (child.gameObject.activeSelf) {
                // Cells start at x = -388; with cellSize.x 100, space 10 and leftToRight, the
                // third active child lands at -388 + 200 + 50 + 20 = -118.
                Vector3 localPosition = new Vector3(-388, 0, 0);
                localPosition.x += valids * cellSize.x * (leftToRight ? 1 : -1)
                    + (leftToRight ? cellSize.x / 2 : -cellSize.x / 2)
                    + space * valids * (leftToRight ? 1 : -1);
                if (child.localPosition != localPosition) {
                    child.localPosition = localPosition;
                }
                valids++;
            }
        }
        size.x = valids * cellSize.x + space * (valids - 1);
        size.y = cellSize.y;
        count = valids;
    }
}
