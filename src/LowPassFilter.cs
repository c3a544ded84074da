/*
 * Eases a target object toward a destination each physics step by moving it a fixed fraction of
 * the remaining gap; SetDestPosition starts or retargets the motion and FixedUpdate runs it until
 * done.
 */
using UnityEngine;

public class LowPassFilter : MonoBehaviour
{
    public GameObject _go;
    private Vector3 _dest;
    public float _latencyFactor = 0.1f;
    public float _threshold = 0.1f;
    private Vector3 _sum;
    private bool _finished = true;

    // Use this for initialization
    void Start()
    {
    }

    public void SetDestPosition(Vector3 dest)
    {
        _dest = dest;
        if (_finished && _go)
        {
            // Dividing by the factor makes the first output equal the current position, so motion
            // starts without a jump.
            _sum = _go.transform.position / _latencyFactor;
        }
        _finished = false;
    }

    void FixedUpdate()
    {
        if (_finished) return;
        if (!_go)
        {
            return;
        }
        Vector3 dv = new Vector3();
        dv.x = _dest.x - _go.transform.position.x;
        dv.y = _dest.y - _go.transform.position.y;
        dv.z = _dest.z - _go.transform.position.z;
        _sum.x += dv.x;
        _sum.y += dv.y;
        _sum.z += dv.z;
        float destX = _sum.x * _latencyFactor;
        float destY = _sum.y * _latencyFactor;
        float destZ = _sum.z * _latencyFactor;
        // The new position equals the old one plus factor times the gap: with factor 0.1, moving
        // from 0 toward 10 gives 1, then 1.9.
        _go.transform.position = new Vector3(destX, destY, destZ);
        if (Mathf.Abs(dv.x) < _threshold && Mathf.Abs(dv.y) < _threshold && Mathf.Abs(dv.z) < _threshold)
        {
            _finished = true;
        }
    }
}
