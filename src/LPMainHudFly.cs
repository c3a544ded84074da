/*
 * Flies this object along a three-point iTween path to a target while shrinking it to 0.3 scale,
 * both linear over the same time, then clears isFlying and runs the caller's callback once.
 */
using UnityEngine;


public class LPMainHudFly : MonoBehaviour {

	public Transform star = null;

	/// <summary>
	/// 是否正在飞动
	/// </summary>
	/// <value><c>true</c> if is flying; otherwise, <c>false</c>.</value>	
	public bool isFlying {get; private set; }

	Vector3 _from; 
	Vector3 _mid;
	Vector3 _to;
	float _time;

	System.Action _onResult = null;

	void OnDestry() {
		_onResult = null;
	}

	public void PlayAnim(Vector3 to, float time, System.Action onResult) {
		_from = star.transform.position;
		_to = to;
		_time = time;

		_onResult = onResult;

		this.Fly();
		this.isFlying = true;
	}
	
	public void Fly() 
	{
		// x and y are cleared before Normalize, so the middle point is (0,0,1) or (0,0,-1) by the
		// sign of _from.z, or zero when _from.z is 0.
		_mid = (_from + _to) * 0.5F;
		_mid.x=0;
		_mid.y=0;
		_mid.z = _from.z;
		
		_mid.Normalize();
		
		Vector3[] tbs = new Vector3[3]{_from, _mid, _to};

		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.3f, 0.3f, 0.3f), "time", _time, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(gameObject, iTween.Hash(  "path", tbs,
		                                        "orienttopath", false,
		                                        "time", _time,
		                                        "easetype", iTween.EaseType.linear,
		                                        "oncomplete", "AnimationEnd", "oncompletetarget",gameObject));
	}
	
	void AnimationEnd()
	{
		isFlying = false;
		if (_onResult != null) {
			_onResult();
		}
		_onResult = null;
	}
	
	void OnUpdateTween() {
	}
}
