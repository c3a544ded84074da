using UnityEngine;
using System.Collections;

public class CorpLogo : MonoBehaviour {

  public GameObject copyrightImage;

	private bool skipSplash = true;

	private void Awake () {
    Application.targetFrameRate = 60;
    GrowthyController.Initialize();

		skipSplash = true;
		copyrightImage.SetActive(true);

		if (skipSplash) {
			setCamera();
		}
	}

  public void setCamera()	{
	}

	// Use this for initialization
	private void Start () {
    GrowthyController.TrackSequentialEvent_INFLOW_SEQUENTIAL("INTRO_S");

    TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Splash");

		// A missing key yields an empty string, which leaves the current UID untouched.
		string tmp = PlayerPrefs.GetString ("ThirdDeviceFastLoginUID");
		if (string.IsNullOrEmpty(tmp) == false) {
			LPCommon.ThirdDeviceFastLoginUID = tmp;
		}

		StartCoroutine(LoadLoginScene());
	}

	public IEnumerator LoadLoginScene () {
		UnityEngine.SceneManagement.SceneManager.LoadScene("Intro", UnityEngine.SceneManagement.LoadSceneMode.Additive);
    // Scene loading completes in the next frame, so Intro.instance is used only after this wait.
    yield return 0;

    copyrightImage.SetActive(false);
		if (skipSplash) {
      //empty_scene을 unload 하지 않고 파괴만 해줌
      Destroy(this.gameObject);
			// Destroy is deferred to the end of the frame, so this call still runs.
			Intro.instance.InitLoginScene();
    } else {
      if (ScreenFade.CurrentColor != Color.black)
      {
        Logger.Log("ScreenFade.Fade >>> 1!!!");

        ScreenFade.Fade(Color.black, 0f, 1f, 0.5f, 0f, false, null);
        yield return new WaitForSeconds(0.6f);
      }
      Destroy(this.gameObject);
      ScreenFade.Fade(Color.black, 1f, 0f, 0f, 0f, false, () => {
        Intro.instance.InitLoginScene();
      });

      Logger.Log("ScreenFade.Fade >>> 2!!!");
    }
	}
	
}
