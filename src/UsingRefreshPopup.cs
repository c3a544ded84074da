/*
 * Subclass of UsingItemPopup with no added members or logic.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

[Hotfix]
public class UsingRefreshPopup : UsingItemPopup {

    public UsingRefreshPopup() : base() {
    }
}
