/*
 * Holds one chapter's layout and state: unlock costs, lock flag, title colours, gate and bonus
 * buttons, and lists of levels, roads, decorations, intro items, maps and effects. Server messages
 * update it in place: SetUserStageLobbyInfo sets the lock flag and copies per-level medals into
 * matching LevelData entries and the bonus, while SetStageOpenPriceInfo fills the unlock costs.
 * RemoveAll releases the intro texture, drops gate and bonus, and empties every list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class HorizontalStageData
{
	public string		chapter = "00";
	public string		title = "New Chapter";
	public string		intro = string.Empty;
	private Texture2D	_introTexture = null;
	/// <summary>
	/// Setting the texture also rewrites intro with the texture's name, or with an empty string for
	/// null, so intro names whatever was last assigned through this setter.
	/// </summary>
	public Texture2D	introTexture 
	{
		get
		{
			return this._introTexture;
		}
		set
		{
			this._introTexture = value;
			if(this._introTexture != null)
				this.intro = this._introTexture.name;
			else
				this.intro = string.Empty;
		}
	}
	/// <summary>
	/// Stays -1 until set; SetUserStageLobbyInfo compares it against the server's unlock count to
	/// decide isLocked.
	/// </summary>
	public int			index = -1;
	public int			startLevel;
	public int			endLevel;
	public int	 		rubyCost = 0;
	public int	 		coinCost = 0;
	public int	 		helpCost = 0;
	public int	 		keysCost = 0;
	public bool	 		isLocked = true;

	public Color32		titleColor = new Color32(0x3f, 0x1b, 0x03, 0xff);
	public Color32		titleShadow = new Color32(0xe0, 0xa7, 0x69, 0xff);

	public GateData		gate = null;
	public BonusData	bonus = null;
	public List<LevelData>			lstLevel = new List<LevelData>();
	public List<LevelNumData>		lstLevelNum = new List<LevelNumData>();
	public List<RoadData>			lstRoad = new List<RoadData>();
	public List<DecoData>			lstDeco = new List<DecoData>();
	public List<DecoData>			lstBG = new List<DecoData>();
	public List<AniData>			lstAni = new List<AniData>();
	public List<SpriteData>			lstSprite = new List<SpriteData>();
	public List<BalloonData>		lstBalloon = new List<BalloonData>();
	public List<DecoData>			lstIntroDeco = new List<DecoData>();
	public List<AniData>			lstIntroAni = new List<AniData>();
	public List<SpriteData>			lstIntroSprite = new List<SpriteData>();
	public List<BalloonData>		lstIntroBalloon = new List<BalloonData>();
	public List<MapData>			lstMap = new List<MapData>();
	public List<EffectData>			lstEffect = new List<EffectData>();
	
	public int			levelCount { get { return this.lstLevel.Count; } }

	public void RemoveAll()
	{
		this.gate = null;
		this.bonus = null;
		// The texture is handed back to LPDownload under the CHAPTER type before the reference is
		// dropped; with no LPDownload instance the reference is only dropped.
		if(_introTexture != null)
		{
			if(LPDownload.instance != null)
				LPDownload.instance.Unload(LPDownload.eResourceType.CHAPTER, _introTexture.name);
			_introTexture = null;
		}
		this.lstLevel.Clear();
		this.lstLevelNum.Clear();
		this.lstRoad.Clear();
		this.lstDeco.Clear();
		this.lstBG.Clear();
        this.lstBalloon.Clear();
		this.lstAni.Clear();
		this.lstSprite.Clear();
		this.lstIntroDeco.Clear();
		this.lstIntroAni.Clear();
		this.lstIntroSprite.Clear();
		this.lstIntroBalloon.Clear();
		this.lstMap.Clear();
		this.lstEffect.Clear();
	}

	public bool isAllGoldGrade
	{
		get
		{
			// A chapter with no levels never counts as all gold.
			if(this.lstLevel == null || this.lstLevel.Count == 0)
				return false;
			
			bool isAllGoldGrade = true;
			
			foreach(LevelData item in this.lstLevel)
			{
				// One level with fewer than 3 medals decides the result, so the loop stops there.
				if(item.medal < 3)
				{
					isAllGoldGrade = false;
					break;
				}
			}
			
			return isAllGoldGrade;
		}
	}
	
	public int GetLevelCount() { return this.lstLevel.Count; }


	/// <summary>
	/// The chapters up to the server's last unlocked one (counted from 1) are open, whether or not a level in them has an entry.
	/// </summary>
	public void SetUserStageLobbyInfo(RES_UserStageLobbyInfo_v244 msg)
	{   
		if(msg == null)
			return;

		if(msg.levelPlayInfo == null)
		{
			Logger.Log("levelPlayInfo is null");
			return;
		}

		// Example: with nLastUnlockStage 3, indices 0 to 2 are unlocked and index 3 onward is
		// locked.
		isLocked = index >= msg.nLastUnlockStage;

		foreach(LevelData item in this.lstLevel)
		{
			LEVEL_PLAYINFO get_playinfo = null;
			int cur_level = item.level;
			// Play info is keyed by the level number cast to short; a level without an entry keeps
			// its current level and medal values.
			if(msg.levelPlayInfo.ContainsKey((short)cur_level))
			{
				get_playinfo = msg.levelPlayInfo[(short)cur_level];
				item.SetInfo(get_playinfo);
			}
		}

		if(bonus != null)
		{
			LEVEL_PLAYINFO get_playinfo = null;
			int cur_level = bonus.level;
			if(msg.levelPlayInfo.ContainsKey((short)cur_level))
			{
				get_playinfo = msg.levelPlayInfo[(short)cur_level];
				bonus.SetInfo(get_playinfo);

			}
		}
	}


	public void SetStageOpenPriceInfo(STAGE_OPEN_PRICEINFO_LIST list)
	{
		if(list == null)
			return;

		// Money types other than friend help, key and ruby are ignored, and a cost missing from
		// the list keeps its earlier value; coinCost is not set here.
		for(int i= 0; i <list.stageOpenPrice.Count; i ++)
		{
			int moneyType = list.stageOpenPrice[i].nMoneyType;
			switch((ChapterUnlockRequirementType)moneyType)
			{
				case ChapterUnlockRequirementType.FRIEND_HELP:
				{
					helpCost = list.stageOpenPrice[i].nPrice;
				}
				break;

				case ChapterUnlockRequirementType.KEY:
				{
					keysCost = list.stageOpenPrice[i].nPrice;
				}
				break;
				case ChapterUnlockRequirementType.RUBY:
				{
					rubyCost = list.stageOpenPrice[i].nPrice;
				}
				break;
			}
		}
	}
}
