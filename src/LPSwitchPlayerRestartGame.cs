/*
 * Tears down the running session and starts again from the "CorpLogo" scene, using a lazily
 * created singleton that survives scene loads. RestartGame calls DelGo, which first runs GOToLogin
 * to reset managers and shared LPCommon state. DelGo then destroys the persistent singleton
 * objects, and it resets the popup root and unloads assets before the popup controller and
 * LPDownload are destroyed. Afterwards RestartGame moves the current scene name into
 * LPCommon._preScene and loads the logo scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using XLua;

[Hotfix]
public class LPSwitchPlayerRestartGame : MonoBehaviour {
	private static LPSwitchPlayerRestartGame _instance;

	/// <summary>
	/// Creates a fresh host GameObject on first access, and again whenever Unity's overloaded null
	/// check reports the previous instance destroyed.
	/// </summary>
	public static LPSwitchPlayerRestartGame instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject("LPSwitchPlayerRestartGame");
				_instance = go.AddComponent<LPSwitchPlayerRestartGame>();
			}
			return _instance;
		}
	}

	private void Awake() {
		// Keeps this component alive through the SceneManager.LoadScene call in RestartGame.
		DontDestroyOnLoad(this);
	}

	public void RestartGame() {
		Debug.Log("RestartGame");
		DelGo();
		// The old name must be copied before _curScene is overwritten; swapping these two lines
		// would leave both fields holding "CorpLogo".
		LPCommon._preScene = LPCommon._curScene;
		LPCommon._curScene = "CorpLogo";
		// Destroy in DelGo only takes effect at the end of the frame, so the controller can still
		// be alive here; the implicit bool is false once it is gone.
		if (LPPopupController.instance) {
			LPPopupController.instance.ResetRoot(false);
		}

		SceneManager.LoadScene(LPCommon._curScene);
	}

	/// <summary>
	/// Resets state without destroying anything. CountDownManager, TutorialManager, Speaker and
	/// LPCommon are dereferenced directly, so they must exist; the other managers are optional.
	/// </summary>
	public void GOToLogin() {
		CountDownManager.instance.Clear();
		TutorialManager.instance.control.GameTutorialEnd(false, true);
		Speaker.instance.StopMusic();
		Speaker.instance.StopEffect();
		if (NewLobbyControl.instance)
		{
			NewLobbyControl.instance.Initialize();
		}
		LPCommon.instance.InitGlobalVariables();
		if (StageControl.instance) {
			StageControl.instance.Initialize();
		}
		if (HorizontalStageController.instance)
		{
			HorizontalStageController.instance.RemoveAll();
		}
		if (FuncOpenHelper.instance != null)
		{
			FuncOpenHelper.instance.ClearData();
		}
	}

	public void DelGo() {
		// Runs first, so the reset touches the managers before any of them is queued for
		// destruction.
		GOToLogin();
		DestroyGameObject(GameController.instance.gameObject);
		DestroyGameObject(LPCommonFriendInfo.instance.gameObject);
		LPCommon.instance.ResetEvent(true);
		LPCommon.instance.ClearLPCommonData();
		DestroyGameObject(LPLoading.instance.gameObject);
		DestroyGameObject(TutorialManager.instance.gameObject);
		// Objects looked up by name may be absent; DestroyGameObject turns a null result into a
		// no-op.
		DestroyGameObject(GameObject.Find("ToturialObject"));
		DestroyGameObject(LPCommonDialog.instance.gameObject);
		DestroyGameObject(NetworkController.instance.gameObject);
		DestroyGameObject(LPAchievementTip.instance.gameObject);
		LPPopupController.instance.ResetRoot(false);
		// ResetAsset goes through LPDownload.instance, so it runs before that object is destroyed
		// at the end of this method.
		ResetAsset();
		DestroyGameObject(LPPopupController.instance.gameObject);
		DestroyGameObject(PopupManager.instance.GetPopup<LPMailDialog>().gameObject);
		DestroyGameObject(DownLoadUrl.instance.gameObject);
		DestroyGameObject(LPCommonShowItems.instance.gameObject);
		DestroyGameObject(TimeManager.instance.gameObject);
		DestroyGameObject(LPRefreshController.instance.gameObject);
		DestroyGameObject(AsyncImageDownload.Instance.gameObject);
		DestroyGameObject(GameObject.Find("LPMapFiles(Clone)"));
		DestroyGameObject(GameObject.Find("Speaker"));
		DestroyGameObject(LPDownload.instance.gameObject);
	}


	public void DestroyGameObject(GameObject go) {
		if (go != null)
		{
			Destroy(go);
		}
	}

	public void ResetAsset() {
		if (LPDownload.instance != null) {
			LPDownload.instance.UnloadAllAssetRestar();
		}
	}
}
