/*
 * Adds nothing to UsingItemPopup; its constructor only calls the base one.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

[Hotfix]
public class UsingBombTriggerPopup : UsingItemPopup {

    public UsingBombTriggerPopup() : base() {
    }
}
