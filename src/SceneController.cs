/*
 * Runs the loading screen that brings in LPCommon._nextScene additively, shows a random tip and a
 * looping jewel animation, then fades in and destroys itself. StartLoad does the work: it updates
 * the scene names in LPCommon, waits for the new scene's controller to be ready, and adds that
 * controller's entry method to LPCommon._completeChangeSceneAction. That action fires when the
 * fade from black ends. ShowLoadingAni runs alongside while isLoad is set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
	public UILabel _tipContent;

	public GameObject[] _loadingAni;

	public UISprite[] _loadingImg;

	private bool isLoad;

	private float time;

	private void Awake()
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(base.gameObject);
		if (root)
		{
			root.manualHeight = UITools.GetNGUIRootManualHeight();
		}
	}

	private void Start()
	{
		// Random.Range with int bounds excludes the upper one, giving tip_1 to tip_13; tip_7 is
		// mapped to tip_1, so tip_1 comes up 2 times in 13.
		string text = "tip_" + UnityEngine.Random.Range(1, 14);
		if (text == "tip_7")
		{
			text = "tip_1";
		}
		this._tipContent.text = Localization.Get(text);
		this.time = Time.time;
		base.StartCoroutine(this.ShowLoadingAni());
		base.StartCoroutine(this.StartLoad());
	}

	private IEnumerator ShowLoadingAni()
	{
		// This coroutine starts before StartLoad, so it waits one frame for StartLoad to set
		// isLoad, which the loop needs in order to run at all.
		yield return null;
		while (this.isLoad)
		{
			// Each jewel jumps, swaps to its _wow sprite after 0.2 s, then after 0.1 s drops and
			// gets its own sprite back, so one pass takes 0.3 s per jewel.
			for (int i = 0; i < this._loadingAni.Length; i++)
			{
				this._loadingAni[i].GetComponent<Animation>().Play("jewel_jumping");
				yield return new WaitForSeconds(0.2f);
				string spriteName = this._loadingImg[i].spriteName;
				this._loadingImg[i].spriteName = spriteName + "_wow";
				yield return new WaitForSeconds(0.1f);
				this._loadingAni[i].GetComponent<Animation>().Play("jewel_down");
				this._loadingImg[i].spriteName = spriteName;
			}
		}
	}

	private void OnDestroy()
	{
		this._tipContent = null;
		for (int i = 0; i < this._loadingAni.Length; i++)
		{
			this._loadingAni[i] = null;
		}
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	public IEnumerator StartLoad()
	{
		// A second run while a load is in progress returns at once.
		if (this.isLoad)
		{
			yield break;
		}
		NetworkController.instance.isEnableInGameEscape = false;
		LPCommon._loadingScene = true;
		this.isLoad = true;
		if (LPPopupController.instance)
		{
			LPPopupController.instance.ResetRoot(false);
		}
		AsyncOperation operation = SceneManager.LoadSceneAsync(LPCommon._nextScene, LoadSceneMode.Additive);
		while (!operation.isDone)
		{
			yield return true;
		}
		LPCommon._preScene = LPCommon._curScene;
		LPCommon._curScene = LPCommon._nextScene;
		LPCommon._loadingScene = false;
		if (LPCommon._curScene == "Stage")
		{
			if (LPCommon.instance.playingLevel == 1)
			{
				TelbeRoSDKUtil.instance.PlatformBreakpoint("Game_Enter_First_Checkpoint");
			}
			while (StageControl.instance == null)
			{
				yield return null;
			}
			// Entry methods are added with +=, and the combined action runs only in the fade
			// callback below.
			LPCommon._completeChangeSceneAction += StageControl.instance.StartGameUI;
			while (!StageControl.instance._isLoaded)
			{
				yield return null;
			}
		}
		else if (LPCommon._curScene == "NewLobby")
		{
			while (NewLobbyControl.instance == null)
			{
				yield return null;
			}
			NewLobbyControl.instance.NewLobbyActivate();
			while (!NewLobbyControl.instance.isAllReady)
			{
				yield return null;
			}
			LPCommon._completeChangeSceneAction += NewLobbyControl.instance.ChangeSceneCheckOpenPanel;
		}
		if (ScreenFade.CurrentColor != Color.black)
		{
			ScreenFade.Fade(Color.black, 0f, 1f, 0.5f, 0f, false, null);
			yield return new WaitForSeconds(0.2f);
		}
		ScreenFade.Fade(Color.black, 1f, 0f, 0.5f, 0f, false, delegate
		{
			if (LPCommon._completeChangeSceneAction != null)
			{
				LPCommon._completeChangeSceneAction();
			}
		});
		UnityEngine.Object.Destroy(base.gameObject);
		NetworkController.instance.isEnableInGameEscape = true;
		Logger.Log("***StartLoad Done***");
		Logger.Log("StartLoad Time = " + (Time.time - this.time));
		this.time = Time.time;
	}
}
