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

    // The board stays in play under the hint: the player taps the item's target cell (a modal popup would pause the stage).
    public override bool GetIsModal()
    {
        return false;
    }
}
