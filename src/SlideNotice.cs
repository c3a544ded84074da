/*
 * Scrolls a notice label leftward as a marquee. SetNotice places it just beyond its own width on
 * the right and starts sliding. Update then moves it at _speed units per second until it passes
 * the mirrored left bound, and jumps it back to the start.
 */
using UnityEngine;

public class SlideNotice : MonoBehaviour
{
    // 公告标签
    public UILabel      _noticeLabel;
    public Transform    _noticeTrs;

    private float           _startPos;
    private float           _endPos;

    private bool            _sliding = false;
    private float           _speed = 20;

    private void Start()
    {
        SetNotice();
    }

    private void OnDestroy()
    {
        _noticeLabel = null;
        _noticeTrs = null;
    }

    public void SetNotice()
    {
        _noticeLabel.text = _noticeLabel.text;
        // Example: width 300 gives start 320 and end -320, so one pass covers 640 units and takes
        // 32 s at speed 20.
        _startPos = _noticeLabel.width + 20;
        _endPos = - _noticeLabel.width - 20;

        Vector3 pos = _noticeTrs.localPosition;
        pos.x = _startPos;
        _noticeTrs.localPosition = pos;
        _sliding = true;
    }

    private void Update()
    {  
        if (_sliding)
        {
            if (_endPos < _noticeLabel.transform.localPosition.x)
            {
                Vector3 pos = _noticeTrs.localPosition;
                pos.x -= Time.deltaTime * _speed;
                _noticeTrs.localPosition = pos;
            }
            else
            {
                Vector3 pos = _noticeTrs.localPosition;
                pos.x = _startPos;
                _noticeTrs.localPosition = pos;
            }
        }
    }
}
