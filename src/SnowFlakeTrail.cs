/*
 * Keeps an angle and copies it onto the anchor's local z rotation whenever it is set.
 */
using UnityEngine;

public class SnowFlakeTrail : MonoBehaviour
{
    public GameObject _anchor;

    private float _angle;

    private void OnDestroy()
    {
        _anchor = null;
    }

    /// <summary>
    /// 각도 
    /// </summary>
    public float angle
    {
        get
        {
            return _angle;
        }
        set
        {
            _angle = value;
            // Subtracting 90 means an angle of 90 leaves the anchor unrotated, and an angle of 0
            // turns it to -90 degrees.
            _anchor.transform.localEulerAngles = new Vector3(0, 0, _angle - 90); 
        }
    }
}
