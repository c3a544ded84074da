/*
 * Inherits all of its behaviour unchanged from UsingItemPopup.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using UnityEngine.EventSystems;

[Hotfix]
public class UsingMagicSwapPopup : UsingItemPopup {

    public UsingMagicSwapPopup() : base() {
    }
}
