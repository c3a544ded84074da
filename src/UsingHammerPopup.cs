/*
 * Subclass of UsingItemPopup with no added members or logic.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using UnityEngine.EventSystems;

[Hotfix]
public class UsingHammerPopup : UsingItemPopup {

    public UsingHammerPopup() : base() {
    }
}
