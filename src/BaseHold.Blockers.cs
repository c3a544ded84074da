/*
 * Handles the blockers and fixtures a board hold can carry: pak, chain, honey pot, honey, jelly,
 * conveyor, damage points, big hammers and bosses. Most follow an Equip/Remove/Destroy pattern.
 * Equip fetches the object by its Fly.Indexer key, parents it under _platform at a fixed depth and
 * sets baseState and _fixtureCategory. Remove plays a break effect and then calls Destroy. Destroy
 * removes the object and returns the hold to Normal with category None. Every public method first
 * checks its static DelegateBridge field; when one is set, the whole call goes to it and the C#
 * body is skipped.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using XLua;
using XLua.Cast;
public partial class BaseHold : StageObject
{
	/// <summary>
	/// When non-null, each bridge replaces the body of the method with the matching name; the two
	/// EquipJelly overloads have separate fields, 0 for the parameterless one and 1 for the int
	/// one.
	/// </summary>
	private static XLua.DelegateBridge __Hotfix0_AnimWing;
	private static XLua.DelegateBridge __Hotfix0_AnimCoin;
	private static XLua.DelegateBridge __Hotfix0_IsContainBlockPak;
	private static XLua.DelegateBridge __Hotfix0_EquipPak;
	private static XLua.DelegateBridge __Hotfix0_RemovePak;
	private static XLua.DelegateBridge __Hotfix0_DestroyPak;
	private static XLua.DelegateBridge __Hotfix0_BreakMistery;
	private static XLua.DelegateBridge __Hotfix0_EquipEmpty;
	private static XLua.DelegateBridge __Hotfix0_EquipChain;
	private static XLua.DelegateBridge __Hotfix0_RemoveChain;
	private static XLua.DelegateBridge __Hotfix0_DestroyChain;
	private static XLua.DelegateBridge __Hotfix0_EquipHoneyPot;
	private static XLua.DelegateBridge __Hotfix0_PlayHoneyPot;
	private static XLua.DelegateBridge __Hotfix0_DestroyHoneyPot;
	private static XLua.DelegateBridge __Hotfix0_EquipHoney;
	private static XLua.DelegateBridge __Hotfix0_IncreaseHoney;
	private static XLua.DelegateBridge __Hotfix0_RemoveHoney;
	private static XLua.DelegateBridge __Hotfix0_DestroyHoney;
	private static XLua.DelegateBridge __Hotfix0_EquipJelly;
	private static XLua.DelegateBridge __Hotfix1_EquipJelly;
	private static XLua.DelegateBridge __Hotfix0_RemoveJelly;
	private static XLua.DelegateBridge __Hotfix0_DestroyJelly;
	private static XLua.DelegateBridge __Hotfix0_EquipConveyor;
	private static XLua.DelegateBridge __Hotfix0_GetOppositeCoveyor;
	private static XLua.DelegateBridge __Hotfix0_DestroyConveyor;
	private static XLua.DelegateBridge __Hotfix0_EquipDamagePoint;
	private static XLua.DelegateBridge __Hotfix0_DestroyDamagePoint;
	private static XLua.DelegateBridge __Hotfix0_DestroyAllDamagePoints;
	private static XLua.DelegateBridge __Hotfix0_EquipBigHammer;
	private static XLua.DelegateBridge __Hotfix0_EquipBigHammerNew;
	private static XLua.DelegateBridge __Hotfix0_RemoveBigHammer;
	private static XLua.DelegateBridge __Hotfix0_resetBigHammerNew;
	private static XLua.DelegateBridge __Hotfix0_RemoveBigHammerNew;
	private static XLua.DelegateBridge __Hotfix0_DestroyBigHammer;
	private static XLua.DelegateBridge __Hotfix0_DestroyBigHammerNew;
	private static XLua.DelegateBridge __Hotfix0_EquipBoss;
	private static XLua.DelegateBridge __Hotfix0_RemoveBoss;
	private static XLua.DelegateBridge __Hotfix0_DestroyBoss;

	public void AnimWing(int count)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_AnimWing;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp9(this, count);
			return;
		}

		// Stopping by name before starting keeps only one _animWing running, so a new count
		// replaces a running animation instead of overlapping it.
		StopCoroutine("_animWing");
		StartCoroutine("_animWing", count);
	}

	public void AnimCoin()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_AnimCoin;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Same restart pattern as AnimWing: at most one _animCoin coroutine runs at a time.
		StopCoroutine("_animCoin");
		StartCoroutine("_animCoin");
	}

	public bool IsContainBlockPak()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_IsContainBlockPak;

		if (_gen_Hotfix != null)
		{

			return _gen_Hotfix.__Gen_Delegate_Imp6(this);
		}

		return ContainObject(Fly.Indexer.BlockPak);
	}

	public void EquipPak()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipPak;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Equipping twice does nothing. State changes only when GetObject returns a live object,
		// so a failed fetch leaves baseState untouched.
		if (ContainObject(Fly.Indexer.BlockPak))
			return;
		else
		{
			GameObject _blockPak = GetObject(Fly.Indexer.BlockPak);

			if (_blockPak)
			{
				_blockPak.transform.parent = _platform;
				// Chain, honey pot, honey and big hammers use the same -25 z offset; jelly and
				// conveyor use -5 and the boss uses -30.
				_blockPak.transform.localPosition = new Vector3(0f, 0f, -25f);
				_blockPak.transform.localScale = Vector3.one;

				baseState = BaseHoldState.Fixture;
				_fixtureCategory = FixtureCategory.NormalPak;
			}
		}
	}

	public void RemovePak()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_RemovePak;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// A pak is cleared only when the hold's state says it is a NormalPak fixture, whereas
		// DestroyPak checks only that the object is present.
		if (!(baseState == BaseHoldState.Fixture && fixtureCategory == FixtureCategory.NormalPak))
			return;

		PackedSprite breakPak = GetObject<PackedSprite>(Fly.Indexer.BreakPak);

		if (breakPak)
		{
			Speaker.instance.Play(SoundTags.IG_FX_PAK_BREAK);

			// The break effect goes in world space, 50 units lower on z than the hold, and is
			// scaled to the stage; it is not parented to the hold. Its completion delegate
			// unregisters itself and removes the effect, so it plays once.
			Vector3 v3 = transform.position;
			v3.z -= 50f;

			breakPak.transform.position = v3;
			breakPak.transform.localScale = _stage.transform.localScale;
			breakPak.PlayAnim(0);

			breakPak.SetAnimCompleteDelegate(delegate (SpriteBase anim)
			{
				breakPak.SetAnimCompleteDelegate(null);
				RemoveObject(Fly.Indexer.BreakPak);
				breakPak = null;
			});
		}

		// DestroyPak runs at once rather than after the animation, so the pak disappears while the
		// break effect is still playing.
		DestroyPak();
	}

	public void DestroyPak()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyPak;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.BlockPak))
			return;
		RemoveObject(Fly.Indexer.BlockPak);
		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}

	public void BreakMistery(Category c)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_BreakMistery;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp490(this, c);
			return;
		}

		// The category cast to int picks the animation index; for example, a Category value of 2
		// plays animation 2. Hold state is not changed.
		PackedSprite breakMistery = GetObject<PackedSprite>(Fly.Indexer.BreakFortune);

		if (breakMistery)
		{
			Vector3 v3 = transform.position;
			v3.z -= 50f;

			breakMistery.transform.position = v3;
			// Unlike the other break effects, this one is parented to the hold after positioning,
			// so it follows the hold while it plays.
			breakMistery.transform.parent = transform;
			breakMistery.transform.localScale = _stage.transform.localScale;
			breakMistery.PlayAnim(((int)c));

			breakMistery.SetAnimCompleteDelegate(delegate (SpriteBase anim)
			{
				breakMistery.SetAnimCompleteDelegate(null);
				RemoveObject(Fly.Indexer.BreakFortune);
				breakMistery = null;
			});
		}
	}

	public void EquipEmpty()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipEmpty;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// The fixture and exit categories are cleared and the jewel is unloaded, but no blocker
		// objects are removed.
		baseState = BaseHoldState.Empty;
		_fixtureCategory = FixtureCategory.None;
		exitCategory = ExitCategory.None;
		UnloadJewel();
	}

	public void EquipChain()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipChain;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (ContainObject(Fly.Indexer.Chain))
			return;
		else
		{
			PackedSprite _chain = GetObject<PackedSprite>(Fly.Indexer.Chain);

			if (_chain)
			{
				_chain.transform.parent = _platform;
				_chain.transform.localPosition = new Vector3(0f, 0f, -25f);
				_chain.transform.localScale = Vector3.one;

				baseState = BaseHoldState.Fixture;
				_fixtureCategory = FixtureCategory.Chain;
			}
		}
	}

	public void RemoveChain()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_RemoveChain;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Removal here depends on the chain object being present, not on baseState, unlike
		// RemovePak and RemoveHoney.
		if (!ContainObject(Fly.Indexer.Chain))
			return;

		PackedSprite breakChain = GetObject<PackedSprite>(Fly.Indexer.BreakChain);

		if (breakChain)
		{
			Speaker.instance.Play(SoundTags.IG_FX_CHAIN_BREAK);

			Vector3 v3 = transform.position;
			v3.z -= 50f;

			breakChain.transform.position = v3;
			breakChain.transform.localScale = _stage.transform.localScale;
			breakChain.PlayAnim(0);

			breakChain.SetAnimCompleteDelegate(delegate (SpriteBase anim)
			{
				breakChain.SetAnimCompleteDelegate(null);
				RemoveObject(Fly.Indexer.BreakChain);
				breakChain = null;
			});
		}
		DestroyChain();
	}

	public void DestroyChain()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyChain;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.Chain))
			return;
		RemoveObject(Fly.Indexer.Chain);
		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}

	public void EquipHoneyPot()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipHoneyPot;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Jelly and thief wall are cleared before the pot is fetched. This happens even if no pot
		// object is obtained.
		DestroyJelly();
		DestroyThiefWall();

		GameObject _honeyPot = GetObject(Fly.Indexer.HoneyPot);

		if (_honeyPot)
		{
			_honeyPot.transform.parent = _platform;
			_honeyPot.transform.localPosition = new Vector3(0f, 0f, -25f);
			_honeyPot.transform.localScale = Vector3.one;
			Speaker.instance.Play(SoundTags.IG_FX_HONEYPOT);
			// Invoke schedules one PlayHoneyPot call 5 seconds later. If the pot is destroyed in
			// that time, PlayHoneyPot's presence check makes the call do nothing.
			Invoke("PlayHoneyPot", 5f);
			if (HasJewel())
				UnloadJewel();

			baseState = BaseHoldState.Fixture;
			_fixtureCategory = FixtureCategory.HoneyPot;
		}
	}

	public void PlayHoneyPot()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_PlayHoneyPot;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.HoneyPot))
			return;
		// The pot object is expected to carry an Animation with a clip named "stir"; if GetObject
		// returns no Animation, both the sound and the clip are skipped.
		Animation anim = GetObject<Animation>(Fly.Indexer.HoneyPot);

		if (anim)
		{
			Speaker.instance.Play(SoundTags.IG_FX_HONEYPOT);
			anim.Play("stir");
		}
	}

	public void DestroyHoneyPot()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyHoneyPot;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.HoneyPot))
			return;
		RemoveObject(Fly.Indexer.HoneyPot);
		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}

	public void EquipHoney()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipHoney;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// There is no presence check, unlike EquipPak and EquipChain, so each call re-fetches and
		// repositions the honey object.
		GameObject _honey = GetObject(Fly.Indexer.Honey);

		if (_honey)
		{
			_honey.transform.parent = _platform;
			_honey.transform.localPosition = new Vector3(0f, 0f, -25f);
			_honey.transform.localScale = Vector3.one;
			if (HasJewel())
				UnloadJewel();

			baseState = BaseHoldState.Fixture;
			_fixtureCategory = FixtureCategory.Honey;
		}
	}

	public void IncreaseHoney(Action next)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_IncreaseHoney;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp14(this, next);
			return;
		}

		// Honey grows only onto a hold that has a jewel and no honey yet. On every path, a
		// non-null next is called once; on the animated path it waits for the jewel tween to
		// finish.
		if (!(ContainObject(Fly.Indexer.Honey)) && HasJewel())
		{
			// The hold is marked as a Honey fixture before the sprite fetch, so it counts as honey
			// even when no sprite is returned.
			baseState = BaseHoldState.Fixture;
			_fixtureCategory = FixtureCategory.Honey;
			Speaker.instance.Play(SoundTags.IG_FX_HONEY_INCREASE);

			PackedSprite honey = GetObject<PackedSprite>(Fly.Indexer.Honey);

			if (honey)
			{
				honey.transform.parent = _platform;
				// The honey starts at z 0 on frame 0 while the jewel shrinks. On completion it
				// switches to frame 1 and moves to z -25, the depth EquipHoney uses.
				honey.transform.localPosition = new Vector3(0f, 0f, 0f);
				honey.transform.localScale = Vector3.one;
				honey.SetCurFrame(0);

				Vector3 _v3 = new Vector3(0.5f, 0.5f, 0.5f);

				// The jewel is tweened linearly to half scale over 0.3 seconds with no delay. The
				// completion calls next before UnloadJewel, so next runs while this path still
				// holds the jewel.
				AnimateScale.Do(_jewel.gameObject, EZAnimation.ANIM_MODE.To, _v3,
					EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 0f, null,
					delegate (EZAnimation anim)
					{
						if (next != null)
							next();
						UnloadJewel();

						if (honey != null)
							honey.SetCurFrame(1);
						honey.transform.localPosition = new Vector3(0f, 0f, -25f);
					});
			}
			else
			{
				if (next != null)
					next();
			}
		}
		else
		{
			if (next != null)
				next();
		}
	}

	public void RemoveHoney()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_RemoveHoney;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// This is gated on state rather than object presence, like RemovePak.
		if (!(baseState == BaseHoldState.Fixture && _fixtureCategory == FixtureCategory.Honey))
			return;

		PackedSprite breakHoney = GetObject<PackedSprite>(Fly.Indexer.BreakHoney);

		if (breakHoney)
		{
			Speaker.instance.Play(SoundTags.IG_FX_HONEY_BREAK);

			Vector3 v3 = transform.position;
			v3.z -= 50f;

			breakHoney.transform.position = v3;
			breakHoney.transform.localScale = _stage.transform.localScale;
			breakHoney.PlayAnim(0);

			breakHoney.SetAnimCompleteDelegate(delegate (SpriteBase anim)
			{
				breakHoney.SetAnimCompleteDelegate(null);
				RemoveObject(Fly.Indexer.BreakHoney);
				breakHoney = null;
			});
		}
		DestroyHoney();
		// makeHoneyTurn is cleared only when honey was actually removed; the early return leaves
		// it as it was.
		_stage.makeHoneyTurn = false;
	}

	public void DestroyHoney()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyHoney;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.Honey))
			return;
		RemoveObject(Fly.Indexer.Honey);
		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}

	public void EquipJelly()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipJelly;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Honey pot and thief wall are alternatives here: a hold with both loses only the honey
		// pot. A conveyor blocks jelly entirely, but only after those removals have run.
		if (ContainObject(Fly.Indexer.HoneyPot))
			DestroyHoneyPot();
		else if (ContainObject(Fly.Indexer.ThiefWall))
			DestroyThiefWall();

		if (ContainObject(Fly.Indexer.Conveyor))
			return;

		// Presence is captured before GetObject so the code can tell a freshly placed jelly from
		// an existing one.
		bool _isExist = ContainObject(Fly.Indexer.Jelly);

		Jelly _jelly = GetObject<Jelly>(Fly.Indexer.Jelly);

		if (_jelly)
		{
			if (!_isExist)
			{
				_jelly.transform.parent = _platform;
				_jelly.transform.localPosition = new Vector3(0f, 0f, -5f);
				_jelly.transform.localScale = Vector3.one;

				// jellyCount tracks total jelly layers. A new jelly gets 1 layer and a second call
				// raises it to 2, each adding 1 to jellyCount. Further calls at 2 change nothing.
				_jelly.durability = 1;
				jellyCount++;
			}
			else
			{
				if (_jelly.durability < 2)
				{
					_jelly.durability++;
					jellyCount++;
				}
			}
		}
	}

	public void EquipJelly(int durability)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix1_EquipJelly;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp9(this, durability);
			return;
		}

		if (ContainObject(Fly.Indexer.HoneyPot))
			DestroyHoneyPot();
		else if (ContainObject(Fly.Indexer.ThiefWall))
			DestroyThiefWall();

		bool _isExist = ContainObject(Fly.Indexer.Jelly);
		Jelly _jelly = GetObject<Jelly>(Fly.Indexer.Jelly);

		if (_jelly)
		{
			// A request of 5 clamps to 2, and 0 or a negative value clamps to 1. Unlike the
			// parameterless overload, this one does not stop at a conveyor.
			durability = Mathf.Clamp(durability, 1, 2);

			if (!_isExist)
			{
				_jelly.transform.parent = _platform;
				_jelly.transform.localPosition = new Vector3(0f, 0f, -5f);
				_jelly.transform.localScale = Vector3.one;
				_jelly.durability = durability;
				jellyCount += durability;
			}
			else
			{
				// Existing jelly is set to the exact durability, and the count moves by the
				// difference. For example, going from 2 to 1 gives _diff = -1 and jellyCount drops
				// by one.
				int _diff = durability - _jelly.durability;
				jellyCount += _diff;
				_jelly.durability = durability;
			}
		}
	}

	public void RemoveJelly()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_RemoveJelly;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Each call peels one layer. The break effect is placed like the other break effects and
		// removes itself when its animation completes.
		if (!ContainObject(Fly.Indexer.Jelly))
			return;

		Jelly _jelly = GetObject<Jelly>(Fly.Indexer.Jelly);

		if (_jelly)
		{
			PackedSprite breakIce = GetObject<PackedSprite>(Fly.Indexer.BreakIce);

			if (breakIce)
			{
				Speaker.instance.Play(SoundTags.IG_FX_JELLY_BREAK);

				Vector3 v3 = transform.position;
				v3.z -= 50f;

				breakIce.transform.position = v3;
				breakIce.transform.localScale = _stage.transform.localScale;
				breakIce.PlayAnim(0);

				breakIce.SetAnimCompleteDelegate(delegate (SpriteBase anim)
				{
					breakIce.SetAnimCompleteDelegate(null);
					RemoveObject(Fly.Indexer.BreakIce);
					breakIce = null;
				});
			}

			// At durability 2 the jelly drops to 1 and stays; at 1 it drops to 0 and DestroyJelly
			// runs. Either way jellyCount falls by one.
			int _durability = _jelly.durability - 1;
			_jelly.durability = _durability;
			if (_durability < 1)
				DestroyJelly();

			jellyCount--;

			// On JellyClear missions, each removed layer asks the scoreboard whether Achieve(0, 0)
			// holds; when it does, Capture is called with this hold.
			if (Scoreboard.instance.missionType == MissionType.JellyClear)
			{
				if (Scoreboard.instance.Achieve(0, 0))
				{
					Scoreboard.instance.Capture(this, 0, 0, 0, 0);
				}
			}
		}
	}

	public void DestroyJelly()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyJelly;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.Jelly))
			return;
		RemoveObject(Fly.Indexer.Jelly);
		// The removal is recorded in the stage history. baseState and _fixtureCategory are left as
		// they are, unlike the other Destroy methods.
		_stage._history.AddJellyCount();
	}

	public Conveyor EquipConveyor(LPDirection prev = LPDirection.None, LPDirection next = LPDirection.None)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipConveyor;

		if (_gen_Hotfix != null)
		{

			return _gen_Hotfix.__Gen_Delegate_Imp548(this, prev, next);
		}

		// Jelly takes precedence over thief wall: if both are present, only the jelly is
		// destroyed.
		if (ContainObject(Fly.Indexer.Jelly))
			DestroyJelly();
		else if (ContainObject(Fly.Indexer.ThiefWall))
			DestroyThiefWall();

		Conveyor _conveyor = GetObject<Conveyor>(Fly.Indexer.Conveyor);

		if (_conveyor != null)
		{
			_conveyor.transform.parent = _platform;
			_conveyor.transform.localPosition = new Vector3(0f, 0f, -5f);
			_conveyor.transform.localScale = Vector3.one;
			// Init receives this hold before prev and next are assigned. MoveJewel is added to the
			// stage's conveyor actions, and DestroyConveyor removes it with the same delegate.
			// With no presence check, each call adds the action again.
			_conveyor.Init(this);
			_conveyor.prev = prev;
			_conveyor.next = next;
			_stage.AddConveyorAction(_conveyor.MoveJewel);
		}
		else
		{
			// Null tells the caller that no conveyor object was obtained; hold state is not
			// touched on any path.
			return null;
		}

		return _conveyor;
	}

	public Conveyor GetOppositeCoveyor()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_GetOppositeCoveyor;

		if (_gen_Hotfix != null)
		{

			return _gen_Hotfix.__Gen_Delegate_Imp530(this);
		}

		// Without a conveyor this returns null; otherwise the stage finds the opposite conveyor
		// from this hold's conveyor.
		if (!ContainObject(Fly.Indexer.Conveyor))
			return null;
		return _stage.GetOppositeCoveyor(GetObject<Conveyor>(Fly.Indexer.Conveyor));
	}

	public void DestroyConveyor()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyConveyor;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (ContainObject(Fly.Indexer.Conveyor))
		{
			Conveyor _conveyor = GetObject<Conveyor>(Fly.Indexer.Conveyor);
			// The conveyor releases its jewel and its stage action is unregistered before its
			// object is removed. baseState is not changed.
			_conveyor.RemoveJewel();
			_stage.RemoveConveyorAction(_conveyor.MoveJewel);
			RemoveObject(Fly.Indexer.Conveyor);
		}
	}

	public void EquipDamagePoint(MultiBaseObject target)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipDamagePoint;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp14(this, target);
			return;
		}

		// The jewel is unloaded and every peripheral except jelly is removed before the damage
		// point is placed.
		if (HasJewel())
			UnloadJewel();

		RemoveAllPeripheralsExceptJelly();

		DamagePoint _dp = GetObject<DamagePoint>(Fly.Indexer.DamagePoint);

		if (_dp)
		{
			_dp.transform.parent = _platform;
			_dp.transform.localPosition = new Vector3(0f, 0f, 0f);
			// Unlike the other fixtures, the damage point also has its local rotation reset.
			_dp.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			_dp.transform.localScale = Vector3.one;
			// The point is given 1 and the target's single- and multi-damage handlers, plus the
			// target's highlight, so hits on this hold are forwarded to the multi-base target.
			_dp.SetDamage(1, target.TakeSingleDamage, target.TakeMultiDamage);
			_dp.SetHighlight(target.Highlight);

			baseState = BaseHoldState.Fixture;
			_fixtureCategory = FixtureCategory.DamagePoint;
		}
	}

	public void DestroyDamagePoint()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyDamagePoint;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.DamagePoint))
			return;
		RemoveObject(Fly.Indexer.DamagePoint);
		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}

	public void DestroyAllDamagePoints()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyAllDamagePoints;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// The hold list comes from whichever multi-base object this hold carries. The BigHammerNew
		// check decides between its own list and the boss list. A BigHammer list survives only
		// when there is neither a BigHammerNew nor a boss.
		List<BaseHold> allPossibleHolds = null;
		if (ContainObject(Fly.Indexer.BigHammer))
		{
			var tmp = GetObject<BigHammer>(Fly.Indexer.BigHammer);
			if (tmp)
			{
				allPossibleHolds = tmp.GetAllBases();
			}
		}
		if (ContainObject(Fly.Indexer.BigHammerNew))
		{
			var tmp = GetObject<BigHammerNew>(Fly.Indexer.BigHammerNew);
			if (tmp)
			{
				allPossibleHolds = tmp.GetAllBases();
			}
		}
		else if (_boss != null)
		{
			allPossibleHolds = _boss.GetAllBases();
		}
		// With no hammer or boss, nothing is cleared.
		if (allPossibleHolds == null)
			return;

		// Null entries are skipped and only holds whose category is DamagePoint are cleared; this
		// hold is included if it is in the list.
		for (int i = 0; i < allPossibleHolds.Count; ++i)
		{
			BaseHold tmp = allPossibleHolds[i];
			if (tmp != null)
			{
				FixtureCategory _fc = tmp.fixtureCategory;
				if (_fc == FixtureCategory.DamagePoint)
				{
					tmp.DestroyDamagePoint();
				}
			}
		}
	}

	public void EquipBigHammer(bool isBisym = false)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipBigHammer;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp18(this, isBisym);
			return;
		}

		if (HasJewel())
			UnloadJewel();

		// Jelly survives under a hammer; EquipBoss, by contrast, removes all peripherals.
		RemoveAllPeripheralsExceptJelly();

		BigHammer _bh = GetObject<BigHammer>(Fly.Indexer.BigHammer);

		if (_bh)
		{
			_bh.transform.parent = _platform;
			_bh.transform.localPosition = new Vector3(0f, 0f, -25f);
			_bh.transform.localScale = Vector3.one;
			// isBisym is passed to Init. Registering with the stage as a multi-base object is
			// undone by DestroyBigHammer.
			_bh.Init(_stage, this, isBisym);
			_stage.AddMultiBaseObject(_bh);

			baseState = BaseHoldState.Fixture;
			_fixtureCategory = FixtureCategory.BigHammer;
		}
	}

	public void EquipBigHammerNew(bool isBisym = false)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipBigHammerNew;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp18(this, isBisym);
			return;
		}

		if (HasJewel())
			UnloadJewel();

		RemoveAllPeripheralsExceptJelly();

		BigHammerNew _bh = GetObject<BigHammerNew>(Fly.Indexer.BigHammerNew);

		if (_bh)
		{
			_bh.transform.parent = _platform;
			_bh.transform.localPosition = new Vector3(0f, 0f, -25f);
			_bh.transform.localScale = Vector3.one;
			_bh.Init(_stage, this, isBisym);
			_stage.AddMultiBaseObject(_bh);

			baseState = BaseHoldState.Fixture;
			_fixtureCategory = FixtureCategory.BigHammerNew;
		}
	}

	public void RemoveBigHammer()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_RemoveBigHammer;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.BigHammer))
			return;

		// Damage points must go first, because DestroyAllDamagePoints finds the covered holds
		// through the hammer. Reversing the two calls would find no hammer and clear nothing.
		DestroyAllDamagePoints();
		DestroyBigHammer();
	}

	public void resetBigHammerNew()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_resetBigHammerNew;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.BigHammerNew))
			return;

		// This only forwards to the hammer's reset; hold state and registration are unchanged.
		BigHammerNew _bh = GetObject<BigHammerNew>(Fly.Indexer.BigHammerNew);
		if (_bh != null)
			_bh.reset();
	}

	public void RemoveBigHammerNew()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_RemoveBigHammerNew;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.BigHammerNew))
			return;

		// Same order as RemoveBigHammer, so the hammer is still present when its covered holds are
		// looked up.
		DestroyAllDamagePoints();
		DestroyBigHammerNew();
	}
	public void DestroyBigHammer()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyBigHammer;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.BigHammer))
			return;

		BigHammer _bh = GetObject<BigHammer>(Fly.Indexer.BigHammer);

		if (_bh)
		{
			// The hammer is unregistered from the stage before its object is removed.
			_stage.RemoveMultiBaseObject(_bh);
			_bh = null;
		}

		RemoveObject(Fly.Indexer.BigHammer);

		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}

	public void DestroyBigHammerNew()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyBigHammerNew;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		if (!ContainObject(Fly.Indexer.BigHammerNew))
			return;

		BigHammerNew _bh = GetObject<BigHammerNew>(Fly.Indexer.BigHammerNew);

		if (_bh)
		{
			// Mirrors DestroyBigHammer for the newer hammer type.
			_stage.RemoveMultiBaseObject(_bh);
			_bh = null;
		}

		RemoveObject(Fly.Indexer.BigHammerNew);

		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}
	public void EquipBoss(BossCategory mbc)
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_EquipBoss;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp549(this, mbc);
			return;
		}

		// A boss is equipped only if this hold has none. All peripherals, jelly included, are
		// cleared and any stage boss is removed before the new one is created.
		if (_boss == null)
		{
			if (HasJewel())
				UnloadJewel();

			RemoveAllPeripherals();
			_stage.RemoveBoss();

			GameObject _prefab = null;
			string _name = string.Empty;
			switch (mbc)
			{
				case BossCategory.Roboot:
					{
						// Naming the instance after its prefab drops the "(Clone)" suffix that
						// Instantiate adds.
						_prefab = GameObject.Instantiate(_robootPrefab);
						_name = _robootPrefab.name;
					}
					break;

				case BossCategory.Ninja:
					{
						_prefab = GameObject.Instantiate(_ninjaPrefab);
						_name = _ninjaPrefab.name;

					}
					break;

				default:
					break;
			}
			// An unknown category leaves _prefab null and returns. This happens after peripherals
			// and the stage boss have already been removed.
			if (_prefab == null)
				return;

			_boss = _prefab.GetComponent<Boss>();

			if (_boss != null)
			{
				_boss.gameObject.name = _name;
				_boss.transform.parent = _platform;
				_boss.transform.localPosition = new Vector3(0f, 0f, -30f);
				_boss.transform.localScale = Vector3.one;
				// Init runs before the stage's boss reference is set. The boss sits at z -30,
				// deeper than the other fixtures.
				_boss.Init(_stage, this);
				_stage.boss = _boss;

				baseState = BaseHoldState.Fixture;
				_fixtureCategory = FixtureCategory.Boss;
			}
		}
	}

	public void RemoveBoss()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_RemoveBoss;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// Damage points are cleared while _boss is still set, since DestroyAllDamagePoints uses
		// the boss's hold list when there is no BigHammerNew.
		if (_boss != null)
		{
			DestroyAllDamagePoints();
			DestroyBoss();
		}
	}
	public void DestroyBoss()
	{
		XLua.DelegateBridge _gen_Hotfix = __Hotfix0_DestroyBoss;

		if (_gen_Hotfix != null)
		{

			_gen_Hotfix.__Gen_Delegate_Imp7(this);
			return;
		}

		// The stage reference is cleared before the GameObject is destroyed. State is reset even
		// when no boss exists, unlike the other Destroy methods.
		if (_boss)
		{
			_stage.boss = null;
			Destroy(_boss.gameObject);
			_boss = null;
		}

		baseState = BaseHoldState.Normal;
		_fixtureCategory = FixtureCategory.None;
	}
}
