/*
 * Moves this object along a curved three-point iTween path while turning the star toward the end
 * point and growing the trail's fade region. Fly stores the path fields that OnFlyUpdate reads on
 * every tween step, so Fly must run first.
 */
using UnityEngine;

public class TurnTrail : LPBehaviourDelayCall
{

    public Transform star;
    public SplineTrailRenderer _trail;
    private Vector3 mFrom;
    private Vector3 mMid;
    private Vector3 mTo;

//------------------------------------------------------------------
    public void Fly(Vector3 from, Vector3 to, float delta)
    {
        mFrom = from;
        mTo = to;
        mTo.z = from.z;
        // Pulls the end point 50 units back toward the start, so the flight stops short of the
        // target.
        mTo = mTo - ((mTo - mFrom).normalized * 50f);
        mMid = (mFrom + mTo) * 0.5f;
        // Offsets the midpoint by a tenth of the x span to bend the path.
        mMid.x += (mTo.x - mFrom.x) * 0.1f;
        mMid.z = mFrom.z;

        // Clears the trail and stops emission before jumping to mFrom, so no segment is drawn from
        // the previous position.
        Clear();
        SetTrails(false);

        _trail.fadeLengthBegin = 100;
        transform.position = mFrom;

        SetTrails(true);
        gameObject.SetActive(true);

        Vector3[] path = { mFrom, mMid, mTo };
        // Sets the star's rotation before the first tween frame.
        OnFlyUpdate();
        iTween.MoveTo(gameObject, iTween.Hash("path", path, "orienttopath", false, "time", delta, "easetype", iTween.EaseType.easeInQuad, "onupdate", "OnFlyUpdate", "onupdatetarget", gameObject));
    }

    private void OnFlyUpdate()
    {
        Vector3 pos = star.transform.position;
        pos.z = mFrom.z;
        Vector3 orientation = mTo - pos;  
        float angle = Vector3.Angle(new Vector3(0,1,0), orientation);
        // Vector3.Angle is unsigned, so the sign is flipped when the target is to the right.
        if(mTo.x > pos.x)
            angle = -angle;
        star.localEulerAngles = new Vector3(0,0,angle);
        float length = Mathf.Min(Vector3.Distance(pos, mFrom), _trail.maxLength);
        // The fade length only grows, and it never exceeds maxLength.
        if(length > _trail.fadeLengthBegin)
            _trail.fadeLengthBegin = length;
    }

    public void SetTrails(bool emit)
    {
        _trail.emit = emit;
    }

    public void Clear()
    {
        _trail.Clear();
    }
}
