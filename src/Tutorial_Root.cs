/*
 * Root node for the tutorial UI. Awake registers the static instance and records UIRoot's
 * manualHeight. Start raises manualHeight for screens taller than 3:2 and then deactivates the
 * root. OnDestroy clears the instance.
 */
using UnityEngine;

/// <summary>
/// 教程界面挂接点的根节点
/// </summary>
public class Tutorial_Root : MonoBehaviour {
	private static Tutorial_Root _instance;

	/// <summary>
	/// Tutorial_Root单例引用
	/// </summary>
	public static Tutorial_Root instance {
		get {
			return _instance;
		}
		private set {
			_instance = value;
		}
	}

	[SerializeField] Transform _anchor;			//锚点
	[SerializeField] UIRoot _root;				//Nguiroot

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int _manualHeight;

	public int manualHeight {
		get
		{
			return _manualHeight;
		}
		private set
		{
			_manualHeight = value;
		}
	}

	public Transform anchor {
		get{
			return _anchor;
		}
	}

	public UIRoot root {
		get{
			return _root;
		}
	}

	#region 接口实现
	void Awake() {
		instance = this;
		// Keeps the unscaled height so the scaling in Start works from the design value.
		manualHeight = _root.manualHeight;
	}

	void OnDestroy() {
		instance = null;
		_anchor = null;
		_root = null;
	}
	#endregion
    /// <summary>
    /// 屏幕比默认比例更高时按比例增大manualHeight，随后隐藏自身
    /// </summary>
    void Start()
    {
        float screenRatio = (float)Screen.height / (float)Screen.width;
        float defaultRatio = 1.5f;
        Logger.LogWarning("screenRatio = " + screenRatio + ", defaultRatio = " + defaultRatio);
        if (defaultRatio < screenRatio)
        {
            // Example: a 1080x2340 screen gives a ratio of 2.1667 and a factor of 1.4444, so a
            // manualHeight of 1280 becomes floor(1848.9) = 1848. Screens with a ratio of 1.5 or
            // less keep the original height.
            float value = screenRatio / defaultRatio;
            Tutorial_Root.instance.root.manualHeight = Mathf.FloorToInt(Tutorial_Root.instance.manualHeight * value);
        }
        gameObject.SetActive(false);
    }
}
