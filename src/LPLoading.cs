/*----------------------------------------------*/
/// <summary>
/// 加载显示界面
/// </summary>
/*----------------------------------------------*/
using UnityEngine;

/// <summary>
/// Singleton overlay that shows loading by moving onto the screen origin and hides by moving aside,
/// without deactivating.
/// </summary>
public class LPLoading : MonoBehaviour
{
	static private LPLoading _instance;
	
	static public LPLoading instance{get{return _instance;}}
	
	private bool _isShowing = false;

	private  Transform _curTrans;

	//*------------------生命周期------------------------*/
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		_instance = this;
		DontDestroyOnLoad (this);
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{

	}
	
	/// <summary>
	/// Ises the showing.
	/// </summary>
	/// <returns><c>true</c>, if showing was ised, <c>false</c> otherwise.</returns>
	static public bool IsShowing()
	{
		// Throws NullReferenceException if called before any instance has run Awake.
		return _instance._isShowing;
	}
	
	/// <summary>
	/// Shows the loaing.
	/// </summary>
	static public void ShowLoaing ()
	{
		// The overlay only appears when the network is reachable; hiding does not check this.
		bool isReachable = NetworkProxy.isNetWorkReachable ();
		if (instance && isReachable) {
			instance.SetLoaing(true);
		}
	}

	/// <summary>
	/// Hides the loading.
	/// </summary>
	static public void HideLoading ()
	{
		if (instance) {
			instance.SetLoaing(false);
		}
	}

	/// <summary>
	/// Sets the loaing.
	/// </summary>
	/// <param name="bShow">If set to <c>true</c> b show.</param>
	private void SetLoaing (bool bShow)
	{
		_isShowing = bShow;
		if (gameObject) {
			if (bShow) {
				getTransform().localPosition = Vector3.zero; 
			} else {
				// Hiding moves the overlay two units left instead of deactivating it, so it stays
				// active and keeps its state.
				getTransform().localPosition = new Vector3(-2,0,0);   
			}
		}
	}
	
	private Transform getTransform(){
		if (_curTrans == null) {
			_curTrans = gameObject.transform;
		}
		return _curTrans;
	}
}
