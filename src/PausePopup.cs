/*
 * Pause popup that mirrors the saved music and effect settings in paired on/off buttons and
 * handles continue, restart and exit. InitPopup reads the settings from PlayerPrefs, and each
 * toggle writes its setting back. Restart hands Restart to SetDelegate before closing. Exit sends
 * a give-up request, logs a play event and loads the lobby scene.
 */
using UnityEngine;
using System.Collections;
using System;
using RENVIVIA;
using XLua;

[Hotfix]
public class PausePopup : LPCommonPopup
{
    public UIButton _BGMOn;
    public UIButton _BGMOff;
    public UIButton _EFFOn;
    public UIButton _EFFOff;

    /// <summary>
    /// Resets the delegate to null so that only OnButtonClickedRestart installs Restart as the
    /// delegate.
    /// </summary>
    public void InitPopup()
    {
        SetDelegate(null, false);

        // A missing key defaults to 1, so both sounds start enabled, and any nonzero stored value
        // reads as true.
        bool sound = Convert.ToBoolean(PlayerPrefs.GetInt("soundEff", 1));
        _EFFOn.gameObject.SetActive(sound);
        _EFFOff.gameObject.SetActive(sound == false);

        sound = Convert.ToBoolean(PlayerPrefs.GetInt("soundBGM", 1));
        _BGMOn.gameObject.SetActive(sound);
        _BGMOff.gameObject.SetActive(sound == false);
    }

    IEnumerator UpdateHeartTime()
    {
        yield return null;
    }

	public void OnButtonClickedContinue()
	{
		NewbieDotController.Send("popup", "touch", GetName(), "close");

		Speaker.instance.Play( SoundTags.LB_FX_COMMON_OK );

		OnClosePopupButtonClicked();
	}

	public void OnButtonClickedRestart()
	{
		// Ignores the tap while a network request is still pending.
		if ( NetworkController.isWaitingForResponse )
			return;
		
		NewbieDotController.Send("popup", "touch", GetName(), "restartlevel");

        GameUIControl.instance.stopIosRecord();

		Speaker.instance.Play( SoundTags.LB_FX_COMMON_OK );

		// Restart is handed over as the delegate before the popup closes, rather than being called
		// here.
		SetDelegate( new Action( Restart ), false );

		OnClosePopupButtonClicked();
	}

	public void OnButtonClickedExit()
	{
		if ( NetworkController.isWaitingForResponse )
			return;

		NewbieDotController.Send("popup", "touch", GetName(), "exitlevel");

        GameUIControl.instance.stopIosRecord();

		Speaker.instance.Play( SoundTags.LB_FX_COMMON_CLOSE );

		REQ_V200_GiveUp req = new REQ_V200_GiveUp();
		// txId is the milliseconds from the Unix epoch, shifted by TimeUtils.gzHour hours, to the
		// local time. Each id is therefore smaller than plain epoch milliseconds by gzHour times
		// 3,600,000.
		DateTime StartTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddHours(TimeUtils.gzHour);	//1970-1-1开始
		req.txId = (long)(TimeManager.instance.GetLocalDateTime() - StartTime).TotalMilliseconds;
		req.reason = 2;
		req.levelNo = LPCommon.instance.startGameInfo.mapID;
		req.inGameStat = StageControl.instance.GetGameStat();

		NetworkController.instance.HttpAsyncCall( req, true, false, -1L, "rest/" );

		// Unity's overloaded bool check skips the analytics event when either singleton is missing
		// or destroyed.
		if (Scoreboard.instance && StageControl.instance)
		{
			double useTime = StageControl.instance.GetUseTime();
			string useItemNames = StageControl.instance.GetUseItemForString();
			bool firstClearLevel = false;
			// firstClearLevel is true only when the level being left equals lastLevel.
			if (LPCommon.instance.lastLevel == LPCommon.instance.startGameInfo.mapID)
			{
				firstClearLevel = true;
			}
			GrowthyController.PlayGameEvent(true, false, Scoreboard.instance.score, useTime, LPCommon.instance.startGameInfo.mapID, 0, firstClearLevel, useItemNames);
		}

		LPCommon.instance._lobbyView = LOBBY_VIEW.LEVEL_LOBBY;
		LPCommon.instance.hasCameBackLobby = true;
		LPCommon.ChangeScene("NewLobby", null);
		LPCommon.instance.playingLevel = -1;
		LPCommon.instance.playingStage = -1;
	}

	/// <summary>
	/// The Off button is the visible one while music is muted, so clicking it turns music on, and
	/// the On button does the reverse.
	/// </summary>
	public void OnBGMOffButtonClicked()
	{
        SetBGM( true );
	}

	public void OnBGMOnButtonClicked()
	{
        SetBGM( false );
	}

	public void OnEFFOffButtonClicked()
	{
        SetEFF( true );
	}

	public void OnEFFOnButtonClicked()
	{
        SetEFF( false );
	}

	/// <summary>
	/// bOn picks which button shows and sets the music volume to DEFAULT_VOLUME or 0. It also
	/// stores 1 or 0 under the same key that InitPopup reads.
	/// </summary>
	private void SetBGM( bool bOn )
	{
		Speaker.instance.Play( SoundTags.LB_FX_COMMON_OK );

		_BGMOn.gameObject.SetActive( bOn );
		_BGMOff.gameObject.SetActive( bOn == false );

		Speaker.instance.MusicVolume = bOn? Speaker.DEFAULT_VOLUME : 0f;
		PlayerPrefs.SetInt( "soundBGM", Convert.ToInt32( bOn ) );
	}

	private void SetEFF( bool bOn )
	{
		Speaker.instance.Play( SoundTags.LB_FX_COMMON_OK );

		_EFFOn.gameObject.SetActive( bOn );
		_EFFOff.gameObject.SetActive( bOn == false );

		Speaker.instance.EffectVolume = bOn? Speaker.DEFAULT_VOLUME : 0f;
		PlayerPrefs.SetInt( "soundEff", Convert.ToInt32( bOn ) );
	}

	public void Restart()
	{
		if ( StageControl.instance == null )
			return;
		
		StageControl.instance._stage.firstload = false;
		StageControl.instance.PlayGame(false);

		// Normal and BearPark share one request, and Bonus casts the map id to short. EveryDay
		// sends no level, and any other mode sends nothing.
		switch (StageControl.instance.mode)
		{
		case GameMode.Normal:
		case GameMode.BearPark:
			REQ_PlayLevelMain req = new REQ_PlayLevelMain();
			req.nPlayLevel = (ushort)LPCommon.instance.startGameInfo.mapID;
			NetworkController.instance.HttpAsyncCall( req, true, false, -1L, "rest/" );
			break;

		case GameMode.Bonus:
			REQ_V120_PlayBonusLevelMain reqBonus = new REQ_V120_PlayBonusLevelMain();
			reqBonus.nPlayBonusLevel = (short)LPCommon.instance.startGameInfo.mapID;
			NetworkController.instance.HttpAsyncCall(reqBonus, true, false, -1L, "rest/");
			break;

		case GameMode.Event:
			REQ_V140_EventPlayLevelMain req2 = new REQ_V140_EventPlayLevelMain();
			req2.nUserNo = LPCommon.instance.user._number;
			req2.nPlayLevel = (ushort)LPCommon.instance.startGameInfo.mapID;
			NetworkController.instance.HttpAsyncCall(req2, true, false, -1L, "rest/");
			break;

        case GameMode.EveryDay:
            REQ_PlayDailyLevelLevelMain req3 = new REQ_PlayDailyLevelLevelMain();
            NetworkController.instance.HttpAsyncCall(req3, true, false, -1L, "rest/");
            break;

		default:
			break;
		}

		// Reports the same play event as exit, with the same arguments.
		if (Scoreboard.instance && StageControl.instance)
		{
			double useTime = StageControl.instance.GetUseTime();
			string useItemNames = StageControl.instance.GetUseItemForString();
			bool firstClearLevel = false;
			if (LPCommon.instance.lastLevel == LPCommon.instance.startGameInfo.mapID)
			{
				firstClearLevel = true;
			}
			GrowthyController.PlayGameEvent(true, false , Scoreboard.instance.score, useTime, LPCommon.instance.startGameInfo.mapID, 0, firstClearLevel, useItemNames);
		}
	}

	/// <summary>
	/// Base cleanup runs first, then the button references are released.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
        _BGMOn = null;
        _BGMOff = null;
        _EFFOn = null;
        _EFFOff = null;

    }
}
