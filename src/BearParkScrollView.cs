/*
 * Clamps each scroll step so the panel's local y stays between 25 and a lower bound derived from
 * mHeight.
 */
using UnityEngine;

public class BearParkScrollView : UIScrollView
{
	[HideInInspector] public float mHeight;

	public override bool MoveRelative(Vector3 relative)
	{
		float maxMoveUpPos = mHeight-1136f;
		Vector3 local = mTrans.localPosition;
		local += relative;
		// Rewrites relative so the move lands exactly on the bound; with mHeight 2000,
		// maxMoveUpPos is 864 and the lower bound is -884.
		if (local.y > 25.0f) {
			relative = new Vector3(relative.x,25.0f-mTrans.localPosition.y,relative.z);
		}else if (local.y < -maxMoveUpPos-20f) {
			relative = new Vector3(relative.x,-maxMoveUpPos-20f-mTrans.localPosition.y,relative.z);
		}
		return base.MoveRelative(relative);
	}
}
