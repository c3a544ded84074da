/*
 * Plays a sprite-by-sprite intro cartoon once per client version, then hands off to Intro's
 * third-party login. StartCartoon compares the saved "Cartoon_version" with NetworkController's
 * client version: on a mismatch it shows the first sprite, otherwise it ends at once; in both
 * cases it saves the current version. SplashOnFinish advances curSprite and, at indices 0, 5 and
 * 10, arms a delay instead of showing the next sprite. Update counts that delay down and then acts
 * on the already advanced index. Tapping raises Time.timeScale to 5 until the next SplashOnFinish
 * or the end.
 */
using System.Collections.Generic;

using UnityEngine;

using XLua;

[Hotfix]
public class LoginCartoon : MonoBehaviour {
	bool isDelay = false;
	public float cartoonTime = 3;
	float timer = 0f;
	int curSprite = 0;
	public GameObject back;
	public GameObject mask;
	public UIButton skipButton;
	public GameObject Screen1;
	public GameObject Screen2;

	public List<UISprite> spriteList;

	static LoginCartoon _instance = null;

	/// <summary>
	/// Null until Awake has run.
	/// </summary>
	public static LoginCartoon instance {
		get {
			return _instance;
		}
	}


	void Awake() {
		_instance = this;
	}

	// Use this for initialization
	void Start () {
		if (UITools.isIphoneX) {
			mask.SetActive(true);
			// The root is scaled by rate and back by 1/rate, so back's combined scale stays 1
			// while the rest shrinks or grows.
			float rate = 1136 / UITools.GetNGUIRootManualHeight();
			transform.localScale = new Vector3(rate, rate, 1);
			back.transform.localScale = new Vector3(1 / rate, 1 / rate, 1);
		} else {
			mask.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (isDelay) {
			timer += Time.deltaTime;

			if (timer >= cartoonTime) {
				timer = 0f;
				isDelay = false;
				// curSprite was already incremented by SplashOnFinish, so a delay armed at 0, 5 or
				// 10 is handled here as 1, 6 or 11; other values only clear the delay.
				switch (curSprite) {
					case 1:
						cartoonTime = 3f;
						// Swaps sprite 0 to its second image and reveals sprite 1.
						spriteList[curSprite-1].spriteName = "splash screen01_002";
						spriteList[curSprite].gameObject.SetActive(true);
						break;
					case 6:
						Screen1.gameObject.SetActive(false);
						spriteList[curSprite].gameObject.SetActive(true);
						break;
					case 11:
						EndCartoon();
						break;
				}
			}
		}
	}

	public void EndCartoon() {
		TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Cartoon_End");
		StopCartoon();
	}

	void StopCartoon() {
		// Undoes any speed-up from OnCartoonClicked.
		Time.timeScale = 1;
		gameObject.SetActive(false);
		Intro.instance.copyrightImg.SetActive(false);
		Intro.instance.ThirdLogin();
	}

	public void SkipCartoon() {
		TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Cartoon_Skip");
		StopCartoon();
	}

	public bool StartCartoon() {
		bool iscartoon = false;
		string vsersion = null;
		vsersion = PlayerPrefs.GetString("Cartoon_version");
		string s1 = NetworkController.instance._clientVersion;
		// PlayerPrefs.GetString returns an empty string when the key is missing, so a first launch
		// plays the cartoon.
		if (vsersion == string.Empty || vsersion != s1) {
			// With an empty list, 0 <= -1 fails, so nothing is shown and false is returned, yet
			// the version is still saved below.
			if (curSprite <= spriteList.Count - 1) {
				spriteList[curSprite].gameObject.SetActive(true);
				back.SetActive(true);
				skipButton.gameObject.SetActive(true);
                TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Cartoon_Start");
                iscartoon = true;
			}
		} else {
			back.SetActive(false);
			EndCartoon();
		}
		// Saved on every path, so a later launch with the same version skips straight to
		// EndCartoon.
		PlayerPrefs.SetString("Cartoon_version", s1);
		return iscartoon;
	}

	public void SplashOnFinish() {
		Time.timeScale = 1;
		// The switch sees the value before the increment. For example, at curSprite 2 the default
		// branch shows sprite 3, and curSprite then becomes 3.
		switch (curSprite) {
			case 0:
				// The first pause is 1.5 s; case 1 in Update sets it back to 3 s for the later
				// pauses.
				cartoonTime = 1.5f;
				isDelay = true;
				break;
			case 5:
				isDelay = true;
				break;
			case 10:
				isDelay = true;
				break;
			default:
				// Requires spriteList to hold at least curSprite + 2 entries.
				spriteList[curSprite + 1].gameObject.SetActive(true);
				break;
		}
		curSprite++;
	}

	public void OnCartoonClicked() {
		// Scales Time.deltaTime, so animations and the delay timer in Update run five times
		// faster.
		Time.timeScale = 5;
	}
}
