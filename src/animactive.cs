/*
 * animFinished puts the object back at its Awake-time local position and deactivates it.
 */
using UnityEngine;

public class animactive : MonoBehaviour {

    private Vector3 pos;
    void Awake()
    {
        pos = transform.localPosition;
    }

    public void animFinished()
    {
        transform.localPosition = pos;
        gameObject.SetActive(false);
    }
}
