using UnityEngine;

/// <summary>
/// The hint shown while an in-game item waits for its target; GameUIControl.ShowUsingItemPopup
/// and HideUsingItemPopup open and close one of its subclasses through PopupManager.
/// </summary>
public class UsingItemPopup : LPCommonPopup
{
    public UsingItemPopup()
    {
    }
}
