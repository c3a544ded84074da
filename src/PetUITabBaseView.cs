/*
 * Abstract MonoBehaviour base; subclasses implement UpdateData to refresh themselves.
 */
using UnityEngine;

public abstract class PetUITabBaseView : MonoBehaviour 
{
    public abstract void UpdateData();
}
