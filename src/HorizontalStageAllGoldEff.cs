/*
 * Unity component holding a public shown flag and a private index; every method body is empty, so
 * calls change no state.
 */
using System.Collections.Generic;
using UnityEngine;

public class HorizontalStageAllGoldEff : MonoBehaviour
{
    private int preIndex;
    public bool isShown;

    public HorizontalStageAllGoldEff()
    {
        // Unity runs this constructor when it creates the component, so preIndex starts at -1
        // rather than the default 0.
        this.preIndex = -1;
    }

    public void OnDestroy()
    {
    }

    public void InitGoldEff()
    {
    }

    public void ShowAllGoldEff(List<HorizontalButton> buttons, List<HorizontalRoad> roads)
    {
    }
    public void ActivateAllGoldEff(bool bActivate)
    {
    }

    private void OnDisable()
    {
    }
}
