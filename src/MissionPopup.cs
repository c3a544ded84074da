using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 完成所有任务后跳动的界面
/// </summary>
public class MissionPopup : LPCommonPopup
{
	public GameObject _missionItem;
	public GameObject _missionBlock;
	public GameObject _missionChoco;
	public GameObject _missionScore;

	public GameObject _missionCupCake;
	public GameObject _missionEgg;
	public GameObject _missionThief;
	public GameObject _missionBoss;
	public GameObject _missionCollect;

	public GameObject _missionPanel;

	public UILabel _labelScore;
	public UILabel _labelBoss;
	public UILabel _labelBlock;
	public UILabel _labelThief;
	public UILabel _labelCollect;

	public UISprite _xuanwoBG;

	bool _bIsStart;

	List<MissionItem> _lstMission = new List<MissionItem>();

	float __moveTime = 0.7f;
	public float _moveTime
	{
		get { return __moveTime; }
		set { __moveTime = value; }
	}

	public float _scaleTime_1=0.12f;
	public float _scaleTime_2=0.01f;

	public float _startScaleTime1 =0.4f;
	public float _startScaleTime2 =0.4f;
	public float _startScaleTime = 0.15f;

	public float _ParticleTime = 0;

	public float _ScalePara = 1.3f;
	public float _ScalePara1 = 1.3f;

	public float _FadeChangeTime = 1.0f;
	
	public float _moveAfterTime = 0.15f;

	public float _resetOffsetTime = 0.15f;

	//任务达成的时候，并非是major，而是minor，所以关闭时，要播放关闭之前的动画效果
	public void InitPopup()
	{
		ignoreEscape = true;
		StageControl.instance._stage.firstload = false;
		// The popup closes itself after 1.5 seconds if OnCloseMissionPopup has not been called
		// first.
		Invoke("OnCloseMissionPopup", 1.5f);
		// This flag lets the close animation run only once, whether the timer or a button triggers
		// it first.
		_bIsStart = true;
		//目标界面的光圈闪烁	
		stopParticle();
	}
	
	public void OnCloseMissionPopup()
	{
		// A second call, from the timer or a button, returns here and does not restart the
		// animation.
		if (!_bIsStart)
			return;
		_bIsStart = false;
		// This cancels the pending timer so a manual close is not followed by a second call.
		CancelInvoke("OnCloseMissionPopup");
		
		//需要在动画时拖动箭头，不能scale
		_scaleEff = false;
		
		StartCoroutine("startAnimation");
	}

	//每个任务执行前延时一段时间调用
	IEnumerator startAnimation()
	{		
		// Only the first active panel is animated. SetMissionItem turns on only one of these
		// panels for each mission type.
		if (_missionScore.gameObject.activeSelf)	
		{
			// The score branch has no per-item list: the label itself flies onto the in-game
			// target score, and both in-game score texts fade back in afterwards.
			UILabel src = _missionScore.transform.Find("Label For Dest").GetComponent<UILabel>() as UILabel;
			SpriteText dst = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Score/Dest Score").GetComponent<SpriteText>() as SpriteText;
			SpriteText src2 = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Score/Score").GetComponent<SpriteText>() as SpriteText;

			// The in-game anchor must be active before its texts are positioned or faded.
			if(!GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission").gameObject.activeSelf)
				GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission").gameObject.SetActive(true);

			//保存原本的颜色
			Color colorDest=new Color(dst.Color.r,dst.Color.g,dst.Color.b,1.0f);
			// The original colours are captured at full alpha so the fades below return the texts
			// to them.
			Color colorSrc=new Color(src2.Color.r,src2.Color.g,src2.Color.b,1.0f);

			StartCoroutine(createAnimation3(src.gameObject, 0));

			yield return new WaitForSeconds(_startScaleTime1+_startScaleTime2);
			
			//飞行的同时逐渐淡出
			createAnimation(src.gameObject, dst.transform.position + new Vector3(0.5f*(dst.TotalWidth-dst.GetWidth(src.text)), -3f, 0f),dst.GetWidth(src.text)/src.width,0.8f,_FadeChangeTime);
			yield return new WaitForSeconds(_moveTime+0.1f);

			// Both in-game score texts fade in from alpha 0 to their original colours while the
			// flown label fades out.
			FadeTextAlpha.Do(dst, EZAnimation.ANIM_MODE.To, new Color(dst.Color.r,dst.Color.g,dst.Color.b, 0f),colorDest, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), _FadeChangeTime, 0f, null,null);
			FadeTextAlpha.Do(src2, EZAnimation.ANIM_MODE.To, new Color(dst.Color.r,dst.Color.g,dst.Color.b, 0f),colorSrc, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), _FadeChangeTime, 0f, null,null);
			TweenAlpha tweenalpha = src.GetComponent<TweenAlpha>() as TweenAlpha;
			tweenalpha.PlayForward();
			yield return new WaitForSeconds(_FadeChangeTime);
			OnAnimationFinish();					//播放播放完成后的动画
			yield return null;
		}
		else if (_missionChoco.gameObject.activeSelf)
		{
			//通过预先计算好的位置，使路径运动从预计算好的位置到Label
			UISprite src = _missionChoco.transform.Find("Image For Choco").GetComponent<UISprite>() as UISprite;
			PackedSprite dst = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Choco/Block/Image").GetComponent<PackedSprite>() as PackedSprite;

			//为渐入而准备
			StartCoroutine(createAnimation3(src.gameObject, 0));
			yield return new WaitForSeconds(_startScaleTime1+_startScaleTime2);
			
			//飞行
			createAnimation(src.gameObject, dst.transform.position,dst.width/src.width*dst.transform.localScale.x,dst.height/src.height*dst.transform.localScale.y);	
			yield return new WaitForSeconds(_moveTime+_moveAfterTime);
			
			//闪变变回来的动画
			createAnimation1(src.gameObject);
			yield return new WaitForSeconds(_scaleTime_1+_scaleTime_2*0.8f);	
			startParticle();
			Invoke("stopParticle", 2.0f);//粒子效果
			OnAnimationFinish();					//播放播放完成后的动画
			yield return null;
		}
		else if (_missionBlock.gameObject.activeSelf)
		{
			//通过预先计算好的位置，使路径运动从预计算好的位置到Label
			if (_lstMission!=null)
			{
				for (int i=0; i<_lstMission.Count; i++)
				{
					StartCoroutine(createAnimation3(_lstMission[i].gameObject, i));
				}
			
				//计算特效等待时间  任务块是未来层
				yield return new WaitForSeconds((_lstMission.Count-1) * _startScaleTime + (_startScaleTime1 + _startScaleTime2));
			
				//计算任务块坐标 是轨道上实际存在
				MissionBlock missionBlock = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Block").GetComponent<MissionBlock>() as MissionBlock;
				
				//计算任务轨道位置，将其放到任务位置
				foreach(MissionItem missionItem in _lstMission)
				{
					// Each item flies to the first block whose type and category both match. An
					// item with no match is left where it is and still gets the landing pulse.
					foreach (BlockItem block in missionBlock._block)
					{
						//是匹配就退出
						if(missionItem._type == block._type && missionItem._category == block._category)
						{
							//每个任务块飞行到目标任务块的位置
							createAnimation(missionItem.gameObject, block.transform.position,block._spriteSingle.width/missionItem._spriteSingle.width,block._spriteSingle.height/missionItem._spriteSingle.height);
							break;
						}
					}	
				}
				
				yield return new WaitForSeconds(_moveTime+_moveAfterTime);
				
				//每个元素完成后的动画
				foreach(MissionItem bg in _lstMission)
				{
					createAnimation1(bg.gameObject);
				}
				yield return new WaitForSeconds(_scaleTime_1+_scaleTime_2*0.8f);		
				startParticle();
				Invoke("stopParticle", 2.0f);//粒子效果
				OnAnimationFinish();					//播放播放完成后的动画
				
				// Each block's display is reset to its own type and category after the flown icons
				// land on top of it.
				foreach(BlockItem bock in missionBlock._block)
				{
					bock.SetBlockItem( bock._type, bock._category);
				}
				yield return null;
			}
		}
		else if (_missionCupCake.gameObject.activeSelf)
		{
			//通过预先计算好的位置，使路径运动从预计算好的位置到Label
			if (_lstMission!=null)
			{
				for (int i=0; i<_lstMission.Count; i++)
				{
					StartCoroutine(createAnimation3(_lstMission[i].gameObject, i));
				}
				
				//计算特效等待时间
				yield return new WaitForSeconds((_lstMission.Count-1) * _startScaleTime + (_startScaleTime1 + _startScaleTime2));
			
				GameObject missionCupCake = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Block");
				MissionBlock missionBlock = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Block").GetComponent<MissionBlock>() as MissionBlock;
				missionBlock = missionCupCake.GetComponent<MissionBlock>() as MissionBlock;

				foreach(MissionItem missionItem in _lstMission)
				{
					foreach (BlockItem block in missionBlock._block)
					{
						//类型和颜色一致则认为是需要飞行的目的任务块
						if(missionItem._type == block._type && missionItem._category == block._category)
						{
							//每个任务块飞行到目标任务块的位置
							createAnimation(missionItem.gameObject, block.transform.position,block._spriteSingle.width/missionItem._spriteSingle.width,block._spriteSingle.height/missionItem._spriteSingle.height);
							break;
						}
					}	
				}
				
				yield return new WaitForSeconds(_moveTime+_moveAfterTime);
				
				//对任务块的动画
				foreach(MissionItem bg in _lstMission)
				{
					createAnimation1(bg.gameObject);
				}

				yield return new WaitForSeconds(_scaleTime_1+_scaleTime_2*0.8f);		
				startParticle();
				Invoke("stopParticle", 2.0f);//粒子效果
				OnAnimationFinish();					//播放播放完成后的动画
				
				foreach(BlockItem bock in missionBlock._block)
				{
					bock.SetBlockItem( bock._type, bock._category);
				}
				yield return null;
			}
		}
		else if (_missionEgg.gameObject.activeSelf)
		{
			//通过预先计算好的位置，使路径运动从预计算好的位置到Label
			if (_lstMission!=null)
			{
				for (int i=0; i<_lstMission.Count; i++)
				{
					StartCoroutine(createAnimation3(_lstMission[i].gameObject, i));
				}
				
				//计算特效等待时间
				yield return new WaitForSeconds((_lstMission.Count-1) * _startScaleTime + (_startScaleTime1 + _startScaleTime2)	+0.1f);
			
				MissionBlock missionBlock = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Block").GetComponent<MissionBlock>() as MissionBlock;

				foreach(MissionItem missionItem in _lstMission)
				{
					foreach (BlockItem block in missionBlock._block)
					{
						//类型和颜色一致则认为是需要飞行的目的任务块
						if(missionItem._type == block._type && missionItem._category == block._category)
						{
							//每个任务块飞行到目标任务块的位置
							createAnimation(missionItem.gameObject, block.transform.position,block._spriteSingle.width/missionItem._spriteSingle.width,block._spriteSingle.height/missionItem._spriteSingle.height);
							break;
						}
					}	
				}
				
				yield return new WaitForSeconds(_moveTime+_moveAfterTime);
				
				//对任务块的动画
				foreach(MissionItem bg in _lstMission)
				{
					createAnimation1(bg.gameObject);
				}
				yield return new WaitForSeconds(_scaleTime_1+_scaleTime_2*0.8f);		
				startParticle();
				Invoke("stopParticle", 2.0f);//粒子效果
				OnAnimationFinish();					//播放播放完成后的动画
				
				foreach(BlockItem bock in missionBlock._block)
				{
					bock.SetBlockItem( bock._type, bock._category);
				}
				yield return null;
			}
		}
		else if(_missionCollect.gameObject.activeSelf)
		{
			//collect类型具有较大差异，因此单独处理

			//物品会从左上角快速飞入位置
			MissionItem missionItem = _lstMission[0];
			MissionCollectItem block = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/MIssion Collect/CollectItem").GetComponent<MissionCollectItem>();
			
			//通过预先计算好的位置，使路径运动从预计算好的位置到Label
			StartCoroutine(createAnimation3(missionItem.gameObject, 0));
			
			//计算特效等待时间
			yield return new WaitForSeconds(_startScaleTime1+_startScaleTime2);
			
			//每个任务块飞行到目标任务块的位置
			createAnimation(missionItem.gameObject, block.sprite.transform.position,block.sprite.width/missionItem._spriteSingle.width,block.sprite.height/missionItem._spriteSingle.height);

			yield return new WaitForSeconds(_moveTime+_moveAfterTime);
			
			//对任务块的动画
			createAnimation1(missionItem.gameObject);
			yield return new WaitForSeconds(_scaleTime_1+_scaleTime_2*0.8f);		
			startParticle();
			Invoke("stopParticle", 2.0f);//粒子效果
			OnAnimationFinish();					//播放播放完成后的动画
			yield return null;
		}
		else if(_missionBoss.gameObject.activeSelf)
		{
			MissionItem missionItem = _lstMission[0];
			PackedSprite missionBlock = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Boss/Boss/Sun").GetComponent<PackedSprite>() as PackedSprite;
			
			//通过预先计算好的位置，使路径运动从预计算好的位置到Label
			StartCoroutine(createAnimation3(missionItem.gameObject, 0));
			
			//计算特效等待时间
			yield return new WaitForSeconds(_startScaleTime1+_startScaleTime2);
			
			//每个任务块飞行到目标任务块的位置
			createAnimation(missionItem.gameObject, missionBlock.transform.position,missionBlock.width/missionItem._spriteSingle.width,missionBlock.height/missionItem._spriteSingle.height,0.5f);
			// The remain label is hidden during the flight and shown again after the vortex.
			_lstMission[0].transform.Find("Label to Show Remain").gameObject.SetActive(false);
			yield return new WaitForSeconds(_moveTime+_moveAfterTime);
			
			//scaleBGby 1.2倍
			float xuanwoTime = 0.3f;
			// The icon grows by 1.2 first. After that delay it shrinks to zero over 1.2 s while it
			// turns three full circles, since iTween RotateBy counts in whole turns.
			iTween.ScaleBy(missionItem.gameObject,iTween.Hash("x",1.2f,"y",1.2f,"time",xuanwoTime,"easetype",iTween.EaseType.linear));
			//Boss眩晕动画
			iTween.ScaleBy(missionItem.gameObject, iTween.Hash("x", 0f, "y",0f, "time",1.2f, "delay",xuanwoTime,"easetype", iTween.EaseType.linear));
			//Boss眩晕动画
			iTween.RotateBy(missionItem.gameObject, iTween.Hash("z",3,"time",1.5f,"delay",xuanwoTime,"easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(xuanwoTime);
			
			//背景动画
			_xuanwoBG.gameObject.SetActive(true);
			// The vortex background is placed under the boss icon before its tweens play.
			_xuanwoBG.transform.localPosition = missionItem.transform.localPosition;
			TweenAlpha bgAlpha = _xuanwoBG.GetComponent<TweenAlpha>() as TweenAlpha;
			TweenRotation bgRotate = _xuanwoBG.GetComponent<TweenRotation>() as TweenRotation;
			TweenScale bgScale = _xuanwoBG.GetComponent<TweenScale>() as TweenScale;
			
			bgAlpha.PlayForward();
			bgRotate.PlayForward();
			bgScale.PlayForward();
			// This wait of 1.1 s covers most of the 1.2 s shrink before play is handed back.
			yield return new WaitForSeconds(1.1f);

			_lstMission[0].transform.Find("Label to Show Remain").gameObject.SetActive(true);
			startParticle();
			Invoke("stopParticle", 2.0f);//粒子效果
			OnAnimationFinish();					//播放播放完成后的动画
			yield return null;
		}else if (_missionThief.gameObject.activeSelf)		
		{
			//通过预先计算好的位置，使路径运动从预计算好的位置到Label
			UISprite src = GameObject.Find("UI_Popup/Camera_UI/UIControl/Anchor/MissionPopup/Popup/MissionPanel/Mission Thief/Image For Thief").GetComponent<UISprite>() as UISprite;
			PackedSprite dst = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission/Mission Thief/Thief/image").GetComponent<PackedSprite>() as PackedSprite;
			
			//为渐入而准备
			StartCoroutine(createAnimation3(src.gameObject, 0));
			
			yield return new WaitForSeconds(_startScaleTime1+_startScaleTime2);
			
			//飞行
			createAnimation(src.gameObject, dst.transform.position,dst.width/src.width,dst.height/src.height);
			yield return new WaitForSeconds(_moveTime+_moveAfterTime);
			
			//闪变变回来的动画
			createAnimation1(src.gameObject);
			yield return new WaitForSeconds(_scaleTime_1+_scaleTime_2*0.8f);	
			startParticle();
			Invoke("stopParticle", 2.0f);//粒子效果
			OnAnimationFinish();					//播放播放完成后的动画
			yield return null;
		}

		yield return null;
	}

	IEnumerator createAnimation3(GameObject src, int index)
	{
		// Items are staggered by half a pop-in duration each. With the defaults, item 0 starts at
		// 0.15 s and item 2 at 0.55 s.
		yield return new WaitForSeconds(_startScaleTime+_startScaleTime1*index*0.5f);
	iTween.ScaleTo(src, iTween.Hash("x", _ScalePara1, "y",_ScalePara1, "time",_startScaleTime1));
		// The shrink back to 1 starts at 70% of the grow time, so the two tweens overlap slightly.
		yield return new WaitForSeconds(_startScaleTime1*0.7f);
		
	iTween.ScaleTo(src, iTween.Hash("x", 1f, "y",1f, "time",_startScaleTime2));
	}

	void FadeOutPopup()
	{
		// The popup frame scales to zero over 0.3 s while the icons fly.
		AnimateScale.Do(_popup, EZAnimation.ANIM_MODE.FromTo, _popup.transform.localScale,Vector3.zero,
		                EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuadraticEaseIn), 0.3f, 0f, null, null);
	}
	
	//src --- 特效
	//destPostion --- 目标位置
	//scaleX，scaleY  --- 缩放
	public void createAnimation(GameObject src, Vector3 destPostion, float scaleX, float scaleY, float DailyRestTime =0.0f)
	{
		Camera cameraMain = GameObject.Find("Main Camera").GetComponent<Camera>() as Camera;
		Camera cameraUI=  GameObject.Find("UI_Popup/Camera_UI").GetComponent<Camera>() as Camera;
	

		
		//背景渐黑
		TweenAlpha _tweentAlpha = TweenAlpha.Begin(LobbyUIControl.instance._bgCurtain.gameObject, 0f, 0f);
	
		//背景消失
		FadeOutPopup();

		
		//任务期间panel为深度，与组件之间的view为中间值 
		UIPanel currentPanel = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/AnimationPanel").GetComponent<UIPanel>() as UIPanel;
		// The animation panel is drawn one depth above this popup, so the flying icons stay
		// visible over it.
		currentPanel.depth = GetComponent<UIPanel>().depth + 1;

		Vector3 previousPosition = src.transform.position;
		Transform previousParentTransform=	src.transform.parent;
		// The target lives in the main-camera world. It is converted through screen space into the
		// UI camera's world and lifted 3 units above the target.
		Vector3 pos_current = cameraUI.ScreenToWorldPoint(cameraMain.WorldToScreenPoint(destPostion + new Vector3(0, 3, 0)));

		
		//从轨道飞过来，目标位置上升一些
		src.transform.parent = this.transform;
		// The scale is reset to 1 so scaleX and scaleY act as absolute size ratios to the target.
		src.transform.localScale = new Vector3(1, 1, 1);

		iTween.MoveTo(src, iTween.Hash("x", pos_current.x, "y",pos_current.y, "time",_moveTime,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(src, iTween.Hash("x", scaleX, "y",scaleY, "time",_moveTime));
		
		//飞行完成后，设置为以前的父结点,并复原位置
		StartCoroutine(resetItem(src, previousParentTransform,previousPosition,DailyRestTime));
	}

	//开始播放粒子效果
	public void startParticle()
	{
		// A stopped (inactive) effect is not found by GameObject.Find: both look it up under its parent.
		GameObject particle = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget").transform.Find("mubiao_effect").gameObject;
		particle.SetActive(true);
	}

	//停止播放粒子效果
	public void stopParticle()
	{
		GameObject particle = GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget").transform.Find("mubiao_effect").gameObject;
		particle.SetActive(false);
	}
	
	//特效飞完成后，立刻回归原位
	IEnumerator resetItem(GameObject src, Transform from, Vector3 pos, float DailyRestTime = 0.0f)
	{
		// The delay covers the flight, the optional extra time, the landing pulse and an offset.
		// With the defaults and no extra time, it is 0.7 + 0.15 + 0.12 + 0.01 + 0.15 = 1.13 s.
		yield return new WaitForSeconds(_moveTime + DailyRestTime+_moveAfterTime + _scaleTime_1 + _scaleTime_2+_resetOffsetTime);
		src.transform.parent = from;
		src.transform.position = pos;
		src.transform.localScale = new Vector3(1, 1, 1);
	}

	//渐隐所有子孩子时
	void createChildFadeOut(GameObject val,int Alpha)
	{
	// A node with more than one child is recursed into. A node with one child or none is faded
	// itself.
	if(val.transform.childCount>1){
	for(int i=0;i<val.transform.childCount;i++)
	createChildFadeOut(val.transform.GetChild(i).gameObject,Alpha);
	}
	else
	ChangeFade(val, Alpha);
}

	//实体淡出
	void ChangeFade(GameObject val, int Alpha)
	{
		//隐藏文字分数
		iTween.FadeTo(val,iTween.Hash("alpha",Alpha,"time",_FadeChangeTime));
	}
	
	public void createAnimation1(GameObject src)
	{
		// The icon scales by _ScalePara and then by 0.8/_ScalePara, so it ends at 0.8 of its scale
		// on landing.
		iTween.ScaleBy(src, iTween.Hash("x", _ScalePara, "y",_ScalePara, "time", _scaleTime_1,"easetype", iTween.EaseType.linear));
		iTween.ScaleBy(src, iTween.Hash("x", 0.8f/_ScalePara, "y", 0.8f/_ScalePara,"time", _scaleTime_2,"delay",_scaleTime_1,"easetype", iTween.EaseType.linear));
	}

	public void createAnimation2(GameObject src)
	{
	}
	
	public void createAnimationText(GameObject src, GameObject dst)
	{
	}


	public void OnAnimationFinish()
	{	
		//背景逐渐变亮的动画在左边的sprite消失的时候开始播放
		if (!GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission").gameObject.activeSelf)
			GameObject.Find("Game/GameUIControl/Bg_2/MissionInfo/MissionTarget/Anchor For Mission").gameObject.SetActive(true);
		sendPlayMsg();
	}
	
	public void sendPlayMsg()
	{		
		// On level 9, a tutorial that fails to start clears the stage's tutorial index.
		if(LPCommon.instance.playingLevel == 9)
		{
			//开启表情tutorial
			if (TutorialManager.instance.StartTutorial(TutorialManager.TutorialStep.Outside_4, false, TutorialControl.TutorialType.OutSide) == false)
			{
				StageControl.instance.tutorialIndex = -1;	
			}		
		}
	
		GameUIControl.instance.background.SetAvatorState(AvatorState.Idle);
		
		//幕布复位
		OnClosePopupButtonClicked();
		GameUIControl.instance.background.StartTargetSprite();
		// This restores the curtain alpha that createAnimation set to zero.
		LobbyUIControl.instance._bgCurtain.color = new Color(0,0,0,0.6f);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		//界面被券出栈之前，要删除相应的任务项
		RemoveMissionItem();
		
		//引擎会首先检查_missionItem是否为null，如果null会发出handle错误
		_missionItem = null;
		_missionBlock = null;
		_missionChoco = null;
		_missionScore = null;
		_missionCupCake = null;
		_missionEgg =null ;
		_missionBoss =null ;
		_missionCollect =null ;
		
		_labelScore = null;
		_labelBoss = null;
		_labelBlock = null;
		_labelThief = null;
		_missionPanel = null;
		_labelCollect = null;
	}


	/// <summary>
	/// 删除任务图标
	/// </summary>
	public void RemoveMissionItem()
	{
		// Entries already destroyed elsewhere are skipped, and the list is cleared so it is never
		// reused.
		if (_lstMission == null)
			return;

		foreach (MissionItem item in _lstMission)
		{
			if (item != null)
				Destroy(item.gameObject);
		}
		_lstMission.Clear();
	}

	/// <summary>
	/// 任务模式下的显示面板
	/// </summary>
	/// <param name="type"></param>
	/// <param name="list"></param>
	public void SetMissionItem(MissionType type, List<Mission.Objective> list)
	{
		// Old icons are removed first, so repeated calls do not stack items on the panel.
		RemoveMissionItem();
		_missionPanel.SetActive(true);
		
		// Only score and jelly missions are expected with a null list. Other types with a null
		// list leave the panels as they were.
		if (list != null)
		{
			//如果是小偷关，则直接显示小偷
			if (type == MissionType.ThiefClear)
			{
				_missionChoco.SetActive(false);
				_missionScore.SetActive(false);
				_missionBlock.SetActive(false);
				
				_missionCupCake.SetActive(false);
				_missionEgg.SetActive(false);
				_missionBoss.SetActive(false);
				_missionThief.SetActive(true);
				_missionCollect.SetActive(false);
				
				int Ltemp = 0;
				int Rtemp=0;
				
				//为了显示已完成的格子个数/该关卡初始共计的格子个数
				foreach (Mission.Objective objectivef in list)
				{
					// count holds the remaining amount, so the label shows completed/initial. For
					// example, initCount 10 and count 7 give "3/10".
					Ltemp+=objectivef.count;
					Rtemp+=objectivef.initCount;
				}
			_labelThief.text = (Rtemp - Ltemp) + "/" + Rtemp;
			
			}
			//如果是移动cupcake的关卡，则专门显示cake
			else if (type == MissionType.CakeMove)
			{
				_missionBlock.SetActive(false);
				
				_missionCupCake.SetActive(true);
				_missionEgg.SetActive(false);
				_missionBoss.SetActive(false);
				_missionThief.SetActive(false);
				_missionCollect.SetActive(false);
			}
				else if (type == MissionType.EggClear)
			{
				_missionBlock.SetActive(false);
				
				_missionCupCake.SetActive(false);
				_missionEgg.SetActive(true);
				_missionBoss.SetActive(false);
				_missionThief.SetActive(false);
				_missionCollect.SetActive(false);
			}
			else if (type == MissionType.BossClear)
			{
				BossCategory bossType = BossCategory.Sally;
				// Only the first objective decides the boss text. An empty list keeps the Sally
				// text.
				foreach (Mission.Objective objectivef in list)
				{
					bossType = (BossCategory)objectivef.category;
					break;
				}
				
				switch (bossType)
				{
				case BossCategory.Sally:
					_labelBoss.text = Localization.Get("game_pop_mission_event1");
					break;
				case BossCategory.Brown:
					_labelBoss.text = Localization.Get("game_pop_mission_event5");
					break;
				case BossCategory.Edward:
					_labelBoss.text = Localization.Get("game_pop_mission_event2");
					break;
				case BossCategory.Moon:
					_labelBoss.text = Localization.Get("game_pop_mission_event3");
					break;
				case BossCategory.Cony:
					_labelBoss.text = Localization.Get("game_pop_mission_event4");
					break;
				case BossCategory.Star:
					_labelBoss.text = Localization.Get("game_pop_mission_event1");
					break;
                case BossCategory.Ninja:
                case BossCategory.Roboot:
                    _labelBoss.text = Localization.Get("lobby_mission_event_boss");;
                    break;
                default:
                    break;
				}
				
				_missionBlock.SetActive(false);
				
				_missionCupCake.SetActive(false);
				_missionEgg.SetActive(false);
				_missionBoss.SetActive(true);
				_missionThief.SetActive(false);
				_missionCollect.SetActive(false);
			}
			else if (type == MissionType.HyperClear)
			{
				int cross = 0;
				int normal = 0;
				foreach (Mission.Objective objectivef in list)
				{
					// Objectives with bit 8192 set in category are counted as cross, and all
					// others as normal.
					if ((objectivef.category & 8192) == 8192)
					{
						cross++;
					}
					else 
					{
						normal++;
					}
				}
			
				if (cross > 0 && normal > 0)
				{
					_labelBlock.text = Localization.Get("lobby_mission_two");
				}
				else if (cross > 0)
				{
					_labelBlock.text = Localization.Get("lobby_mission_cross");
				}
				else 
				{
					_labelBlock.text = Localization.Get("lobby_mission_clear_block");
				}
				
				_missionBlock.SetActive(true);
				
				_missionCupCake.SetActive(false);
				_missionEgg.SetActive(false);
				_missionBoss.SetActive(false);
				_missionThief.SetActive(false);
				_missionCollect.SetActive(false);
			}
			else  if (type == MissionType.Collect)
			{
				//如果是collect或是消除类型，则显示block所有图标
				_missionBlock.SetActive(false);
				
				_missionCupCake.SetActive(false);
				_missionEgg.SetActive(false);
				_missionBoss.SetActive(false);
				_missionThief.SetActive(false);
				_missionCollect.SetActive(true);

				//从任务列表里面获取collect的信息
				Mission.Objective objectivef = list[0];

				// Only the first objective decides the collect text, and the localisation key is
				// built from its category number.
				int petCategory = objectivef.category;//宠物的名称
				_labelCollect.text = Localization.Get("game_pop_mission_collect_" + petCategory);
			}
			else
			{
				_labelBlock.text = Localization.Get("game_pop_mission_block");
				_missionBlock.SetActive(true);
				
				_missionCupCake.SetActive(false);
				_missionEgg.SetActive(false);
				_missionBoss.SetActive(false);
				_missionThief.SetActive(false);
				_missionCollect.SetActive(false);
			}

			_missionChoco.SetActive(false);
			_missionScore.SetActive(false);
			
			int posOffset = 0;
			int position = 0;
			// The start x and step depend on the item count. For example, 1 item is placed at 90,
			// 2 at 30 and 150, 3 at -20, 90 and 200, and 4 at -45, 45, 135 and 225. Any other
			// count leaves both values at 0.
			switch (list.Count)
			{
				case 1:
				{
					position = 90;
					posOffset = 0;
					break;
				}
				case 2:
				{
					position = 30;
					posOffset = 120;
					break;
				}
				case 3:
				{
					position = -20;
					posOffset = 110;
					break;
				}
				case 4:
				{
					position = -45;
					posOffset = 90;
					break;
				}
			}
		
			Vector3 pos = new Vector3(position, -35, 0);
			if(type == MissionType.BossClear)
			{
				 // Boss icons sit 2 units higher than other mission icons.
				 pos = new Vector3(position, -33, 0);
			}
			
			int m = 0;
			foreach (Mission.Objective objectivef in list)
			{
				GameObject bgItem = NGUITools.AddChild(_missionPanel.gameObject, _missionItem);
				bgItem.transform.localPosition = pos;
				pos.x += posOffset;
				
				MissionItem item = bgItem.GetComponent<MissionItem>();
				item.SetMissionInfo(type, objectivef);
				// The count labels are hidden because the popup shows only the goal icons.
				item._labelCount.gameObject.SetActive(false);
				item._labelThreeCount.gameObject.SetActive(false);
				_lstMission.Add(item);
					// At most four items are created, which matches the four layouts above.
					if (m == 3)
					{
						break;
				}
					m++;
			}
		}
		else
			if (type == MissionType.ScoreClear)
		{
			_missionBlock.SetActive(false);
			_missionCupCake.SetActive(false);
			_missionEgg.SetActive(false);
			_missionChoco.SetActive(false);
			_missionScore.SetActive(true);
			_missionBoss.SetActive(false);
			_missionThief.SetActive(false);
			_missionCollect.SetActive(false);
			
			// The target score is formatted with thousands separators.
			_labelScore.text = string.Format("{0}", Scoreboard.instance.gradePointOne.ToString("n0"));		// 목표점수
		}
		else
			if (type == MissionType.JellyClear)
		{
			_missionBlock.SetActive(false);
			_missionCupCake.SetActive(false);
			_missionEgg.SetActive(false);
			_missionChoco.SetActive(true);
			_missionScore.SetActive(false);
			_missionBoss.SetActive(false);
			_missionThief.SetActive(false);
			_missionCollect.SetActive(false);
		}
	}
}
