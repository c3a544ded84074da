/*
 * Wraps one GameObject in a value type and declares an enumeration of effect and tutorial item
 * kinds. The wrapper can destroy its object immediately, compare itself with another Fly or with a
 * GameObject, and convert implicitly back to the GameObject it holds.
 */
using System;
using UnityEngine;

public struct Fly : IEquatable<Fly>
{
	/// <summary>
	/// Members up to HyperXCombiEff3 have explicit values 0 to 26, and the rest number themselves
	/// after BreakStoneA, so inserting or removing a member shifts every later value.
	/// </summary>
	public enum Indexer
	{
		Jewel = 0,
		NormalBangCover = 1,
		BurstNormalS = 2,

		GravityLight = 3,
		Aura = 4,
		TimeBomb = 5,
		Explosion = 6, // 劇毒爆炸
		Honey = 7, // 蜂蜜

		Bujang = 8, // 布讲

		BurstHyper = 9, // 使用时含爆炸删除，单独使用时不含爆炸删除
		RainbowTrail = 10,
		SuperRainbowTrail = 11,
		FlowerTrail = 12,
		StarTrail = 13,
		TriangleTrail = 14,
		VrtTrail = 15, //直线状
		AscTrail = 16, //左斜状
		DscTrail = 17, //右斜状
		ThreeVrtTrail = 18, //并列直线状
		ThreeAscTrail = 19, //并列左斜状
		ThreeDscTrail = 20, //并列右斜状
		BurstRainbow = 21, // 使用时含爆炸删除，单独使用时不含爆炸删除
		BurstSuperRainbow = 22, // 使用时含爆炸删除，单独使用时不含爆炸删除

		HyperXCombination = 23,
		HyperXCombiEff = 24,
		HyperXCombiEff2 = 25,
		HyperXCombiEff3 = 26,

		/// <summary>
		/// From here values count up by one, for example BreakStoneB is 28, BreakStoneE is 31 and
		/// BreakHoney is 32.
		/// </summary>
		BreakStoneA = 27, // 硬币爆破表现在一起
		BreakStoneB,
		BreakStoneC,
		BreakStoneD,
		BreakStoneE,

		BreakHoney,
		BreakFortune,
		BreakIce,
		BreakPak,
		BreakChain,
		BreakBigChain,
		BreakArmor,
		BurstPartyTimeCover,
		BreakEgg,
		BreakSmoke,

		Escape, //Escape 特效 放到Prefabs/PopNumber下


		ChangeChamelColor,//盘子爆炸变色
		Hint,//hint播放
		Hammer, //Hammer使用播放
		HammerBurst, //Hammer爆炸
		MagicWand, //魔术棒播放
		MagicWandBurst, //魔术棒爆炸
		HyperXCombiEff4,
		AscBoundary, //直线状
		DotBoundary, //点状
		DscBoundary, //直线状
		VrtBoundary,//直线状

		PlusMove,//+额外步数
		FireWork,//Star盘烟花的表现
		MagicGloveArround,//魔术手套动画

		MagicGloveSelect,//Free Gacha中使用 魔术手套道具 选择块时候的动画
		SnowFlakeTrail,
		BonusScore,//当达到特定分数的时候，会有得分区域出现，得分区域上有3个块 表现特效
		EquipHyperEffect,//当X炸弹与带有Hyper道具的块进行交换时所使用的特效
		BreakShuriken,//破坏手里剑的时候播放的特效

		BigHammerEffect,

		#region for tutorial
		/// <summary>
		/// Members in this region continue the same automatic numbering as the effect members above
		/// them.
		/// </summary>
		Jelly,
		Chain,
		Stone,
		BlockPak,
		HoneyPot,
		CakeArrow,
		CakeArrowDeco,
		EntranceHole,
		ExitHole,
		Generator,
		Egg,
		DamagePoint,
		BigHammer,
		SnowFlake,
		ChainLock,
		BigChain,

		Weather,                    //新天气
		Sun,                        //太阳
		SunTrail,                   //太阳拖尾

		SunEffect,                  //太阳爆炸

		Wall_EN,//太阳障碍物1   E:东  S:南  N:北  W:西
		Wall_ES,//太阳障碍物2
		Wall_N,//太阳障碍物3
		Wall_S,//太阳障碍物4
		Wall_WN,//太阳障碍物5
		Wall_WS,//太阳障碍物6
		Wing,//太阳障碍物被有翅膀的块炸的时候的特效

		ThiefWall,//小偷障碍物
		ThiefA,//小偷1
		ThiefB,//小偷2
		ThiefC,//小偷3

		breakThiefWallA,//缺失左右的小偷墙破坏
		breakThiefWallB,//缺失上下的小偷墙破坏
		FoundThief,//战争迷雾中发现小偷
		#endregion
		MinimonEquip,//小魔仙装备表现
		MinimonMovePlus,//小魔仙额外步数表现
		FireflyTrail,//萤火虫技能的拖尾表现
		Conveyor,		//传送带

		Coin,			//小偷到栅栏旁

		ClickHint,//手套的点击提示
		PreviewHint,//所使用道具的预览提示
		BigHammerNew,//新的BigHammer特效
		TurnTrail,//MB绿色炸弹大弯的拖尾
		TurnTrailBurst,//MB绿色炸弹大弯的拖尾 爆炸


		FingerBase,//用于引导的手指
	}

	private GameObject _go;

	public GameObject go
	{
		get { return _go; }
		set { _go = value; }
	}

	/// <summary>
	/// Copies only the GameObject reference, so both Fly values point at the same object.
	/// </summary>
	public Fly(Fly other)
	{
		_go = other._go;
	}

	public Fly(GameObject go)
	{
		_go = go;
	}

	/// <summary>
	/// DestroyImmediate removes the object in the same frame. Because Fly is a struct, setting _go
	/// to null only affects this copy. Other copies keep their reference, which Unity's overloaded
	/// null check then reports as null.
	/// </summary>
	public void Destroy()
	{
		if (_go != null)
		{
			GameObject.DestroyImmediate(_go);
			_go = null;
		}
	}

	/// <summary>
	/// Returns false whenever this wrapper holds no object, even if other is also empty. Otherwise
	/// it compares the two GameObjects with UnityEngine.Object.Equals.
	/// </summary>
	public bool Equals(Fly other)
	{
		if (_go == null) return false;
		return go.Equals(other.go);
	}

	/// <summary>
	/// Like the Fly overload, this returns false when this wrapper is empty. Here the comparison is
	/// called on the argument.
	/// </summary>
	public bool Equals(GameObject go)
	{
		if (_go == null) return false;
		return go.Equals(this.go);
	}

	/// <summary>
	/// Lets a Fly be passed wherever a GameObject is expected, yielding the wrapped object or null.
	/// </summary>
	public static implicit operator GameObject(Fly fly)
	{
		return fly.go;
	}
}
