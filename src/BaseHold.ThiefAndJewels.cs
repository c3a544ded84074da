/*
 * Handles a single board cell's thief, wall, jewel, entrance/exit and hint behaviour, plus walking
 * across the grid from that cell. Most methods get a pooled child object through GetObject under a
 * Fly.Indexer key, parent it to _platform or to the cell's transform, and release it again with
 * RemoveObject, usually after an animation-complete callback. ContainObject is checked first
 * wherever a method must not touch an object that isn't there. Jewel state lives in the _jewel
 * reference, which the equip methods and the conveyor/push helpers set or clear. Each public
 * method wraps its body in a local delegate and calls it once right away, so the result is the
 * same as running the body inline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

public partial class BaseHold : StageObject
{
	/// <summary>
	/// Flies a sun trail from this cell to a UI target and returns false when no SunTrail object is
	/// available. The capture effect and next run only when the flight ends.
	/// </summary>
	private bool ShowSunTrail(float dur, Action next)
	{
		Func<bool> func = delegate
		{
			_stage.capturingAnimCount++;

			var trail = GetObject<Animation>(Fly.Indexer.SunTrail);
			if (trail)
			{
				Speaker.instance.Play(SoundTags.IG_FX_SUN_B);

				var startPos = transform.position;
				startPos.z -= 200.0f;

				var destPos = Vector3.zero;

				// In EveryDay mode the trail flies to the collect pack and starts its animation.
				// Otherwise it flies to the BossClear goal slot.
				if (LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID) == GameMode.EveryDay)
				{
					destPos = GameUIControl.instance.background.GetCollectPack().GetGlobalPosition();
					GameUIControl.instance.background.GetCollectPack().PlayCollectAnim();
				}
				else
				{
					destPos = GameUIControl.instance.background.GetGoalPosition(MissionType.BossClear, 6);
				}
				// Shifts the destination by the same 200 units of z as the start, so the flight
				// stays in one depth plane.
				destPos.z -= 200.0f;



				// Detaching from the parent makes the world position below absolute, and copying
				// the stage scale keeps the trail's size matching the board.
				trail.transform.parent = null;
				trail.transform.position = startPos;
				trail.transform.localScale = _stage.transform.localScale;

				trail.Play("SunTrailScale");

			
				// Under EZ GUI's AnimatePosition.Do argument order, dur is the flight time and the
				// SunTrailScale clip length is the start delay. The move therefore begins only
				// after the scale animation finishes.
				AnimatePosition.Do(
					trail.gameObject,
					EZAnimation.ANIM_MODE.To,
					destPos,
					EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceIn),
					dur,
					trail["SunTrailScale"].length,
					null,
					delegate
					{
						if (LPCommon.instance.GetGameModeByLevel(LPCommon.instance.startGameInfo.mapID) == GameMode.EveryDay)
						{
							GameUIControl.instance.background.GetCollectPack().PlayBaodianEffect();
						}

						// The trail is released before the capture coroutine starts and before
						// next is invoked, so next runs with the trail already gone.
						RemoveObject(Fly.Indexer.SunTrail);
						trail = null;

						StartCoroutine(play_effectSunCapture(destPos));
						if (next != null) next();
					}
				);

				return true;
			}

			return false;
		};

		return func();
	}
	public void EquipBujang(int turn)
	{
		Func<int, object> func = delegate
		{
			// Places the Bujang 35 units toward negative z under the platform and hands it this
			// cell and its turn count.
			var bujang = GetObject<Bujang>(Fly.Indexer.Bujang);
			if (bujang != null)
			{
				bujang.transform.parent = _platform;
				bujang.transform.localPosition = new Vector3(0.0f, 0.0f, -35.0f);
				bujang.transform.localScale = Vector3.one;
				bujang.SetInfo(this, turn);
			}

			return null;
		};

		func(turn);
	}
	public void DevourNeighbor()
	{
		Func<object> func = delegate
		{
			if (ContainObject(Fly.Indexer.Bujang))
			{
				var bujang = GetObject<Bujang>(Fly.Indexer.Bujang);
				if (bujang != null)
				{
					// Devouring happens only once the Bujang's turn count has run out (0 or
					// below). While turns remain, nothing happens.
					if (bujang.leftTurn <= 0)
                    {
						bujang.DevourNeighbor();
                    }
				}
			}

			return null;
		};

		func();
	}
	/// <summary>
	/// Returns true only when a Bujang exists and still had turns to remove. With no Bujang, or at
	/// 0 turns, it returns false and changes nothing.
	/// </summary>
	public bool RemoveTurn()
	{
		Func<bool> func = delegate
		{
			if (ContainObject(Fly.Indexer.Bujang))
			{
				var bujang = GetObject<Bujang>(Fly.Indexer.Bujang);
				if (bujang != null)
				{
					if (bujang.leftTurn > 0)
                    {
						bujang.RemoveTurn();
						return true;
                    }

					return false;
				}

				return false;
			}

			return false;
		};

		return func();
	}
	public void RemoveBujang()
	{
		Func<object> func = delegate
		{
			// Removing a cell that has no Bujang is a no-op.
			if (!ContainObject(Fly.Indexer.Bujang)) return null;

			RemoveObject(Fly.Indexer.Bujang);

			return null;
		};

		func();
	}

	public void BujangTarget(Action next)
	{
		Func<object> func = delegate
		{
			if (ContainObject(Fly.Indexer.Bujang))
			{
				var bujang = GetObject<Bujang>(Fly.Indexer.Bujang);
				if (bujang != null)
				{
					bujang.BujangTarget(next);
				}
			}

			return null;
		};

		func();
	}

	public void EquipThiefA()
	{
		Func<object> func = delegate
		{
			// Thief A always uses index 0. B and C below take the caller's index, and C is scaled
			// to 0.98.
			var th = GetObject<Thief>(Fly.Indexer.ThiefA);
			if (th)
			{
				th.transform.parent = _platform;
				th.transform.localEulerAngles = Vector3.zero;
				th.transform.localScale = Vector3.one;
				th.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
				// When the thief reports it was found, PlayFoundThief shows the found popup and
				// clears the thieves.
				th.SetThief(this, ThiefCategory.ThiefA, 0, delegate
				{
					PlayFoundThief(th);
				});
			}

			return null;
		};

		func();
	}

	public void EquipThiefB(int index)
	{
		Func<int, object> func = delegate
		{
			var th = GetObject<Thief>(Fly.Indexer.ThiefB);
			if (th)
			{
				th.transform.parent = _platform;
				th.transform.localEulerAngles = Vector3.zero;
				th.transform.localScale = Vector3.one;
				th.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
				th.SetThief(this, ThiefCategory.ThiefB, index, delegate
				{
					PlayFoundThief(th);
				});
			}

			return null;
		};

		func(index);
	}

	public void EquipThiefC(int index)
	{
		Func<int, object> func = delegate
		{
			var th = GetObject<Thief>(Fly.Indexer.ThiefC);
			if (th)
			{
				th.transform.parent = _platform;
				th.transform.localEulerAngles = Vector3.zero;
				th.transform.localScale = Vector3.one * 0.98f;
				th.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
				th.SetThief(this, ThiefCategory.ThiefC, index, delegate
				{
					PlayFoundThief(th);
				});
			}

			return null;
		};

		func(index);
	}

	public void RemoveAllThief()
	{
		Func<object> func = delegate
		{
			// Only the first thief present, checked in A, B, C order, is removed. Thief C is
			// released without a RemoveAll call.
			if (ContainObject(Fly.Indexer.ThiefA))
			{
				var th = GetObject<Thief>(Fly.Indexer.ThiefA);
				if (th)
				{
					th.RemoveAll();
				}
				RemoveObject(Fly.Indexer.ThiefA);
			}
			else if (ContainObject(Fly.Indexer.ThiefB))
			{
				var th = GetObject<Thief>(Fly.Indexer.ThiefB);
				if (th)
				{
					th.RemoveAll();
				}
				RemoveObject(Fly.Indexer.ThiefB);
			}
			else if (ContainObject(Fly.Indexer.ThiefC))
			{
				RemoveObject(Fly.Indexer.ThiefC);
			}

			return null;
		};

		func();
	}

	private void PlayFoundThief(Thief thief)
	{
		Action<Thief> func = delegate
		{
			// The capture is credited to the scoreboard only when Achieve accepts one unit of this
			// thief's category.
			if (Scoreboard.instance.Achieve((int)thief._category, 1))
			{
				Scoreboard.instance.Capture(this, (int)thief._category, 1, 0, 0);
			}

			var ft = GetObject<FoundThief>(Fly.Indexer.FoundThief);
			ft.transform.parent = _platform;
			ft.transform.localScale = Vector3.one;
			var pos = Vector3.zero;
			pos.z -= 200.0f;
			ft.transform.localPosition = pos;
			// After the found animation, all thieves and the popup itself are released.
			ft.Play(thief, delegate
			{
				RemoveAllThief();

				RemoveObject(Fly.Indexer.FoundThief);
			});
		};

		func(thief);
	}

	public void RemoveThief(ThiefCategory tc)
	{
		Action<ThiefCategory> func = delegate
		{
			// Only categories A and B are handled. Any other category leaves the cell unchanged.
			switch (tc)
			{
				case ThiefCategory.ThiefA:
					if (ContainObject(Fly.Indexer.ThiefA))
						RemoveObject(Fly.Indexer.ThiefA);
					break;
				case ThiefCategory.ThiefB:
					if (ContainObject(Fly.Indexer.ThiefB))
						RemoveObject(Fly.Indexer.ThiefB);
					break;
			}

		};

		func(tc);
	}

	public void EquipThiefWall()
	{
		Func<object> func = delegate
		{
			// A honey pot or jelly on the cell is destroyed to make room. On a conveyor cell the
			// method returns without placing a wall.
			if (ContainObject(Fly.Indexer.HoneyPot))
			{
				DestroyHoneyPot();
			}
			else if (ContainObject(Fly.Indexer.Jelly))
			{
				DestroyJelly();
			}
			else if (ContainObject(Fly.Indexer.Conveyor))
			{
				return null;
			}

			// has is read before GetObject so it tells whether the wall existed before this call.
			// A new wall starts at durability 1, and each repeat call adds one up to 2 (1 → 2,
			// then 2 stays 2).
			bool has = ContainObject(Fly.Indexer.ThiefWall);
			var wall = GetObject<ThiefWall>(Fly.Indexer.ThiefWall);
			if (wall)
			{
				if (!has)
				{
					wall.transform.parent = _platform;
					wall.transform.localPosition = new Vector3(0.0f, 0.0f, -5.0f);
					wall.transform.localScale = Vector3.one;

					wall.durability = 1;
				}
				else
				{
					if (wall.durability < 2) wall.durability++;
				}
			}

			return null;
		};

		func();
	}

	public void EquipThiefWall(int durability)
	{
		Func<int, object> func = (_durability) =>
		{
			if (ContainObject(Fly.Indexer.HoneyPot))
			{
				DestroyHoneyPot();
			}
			else if (ContainObject(Fly.Indexer.Jelly))
			{
				DestroyJelly();
			}

			bool has = ContainObject(Fly.Indexer.ThiefWall);
			var wall = GetObject<ThiefWall>(Fly.Indexer.ThiefWall);
			if (wall)
			{
				// Durability is forced into 1..2: 0 becomes 1 and 5 becomes 2. Unlike the overload
				// above, an existing wall's durability is overwritten, and a conveyor does not
				// block placement.
				_durability = Mathf.Clamp(_durability, 1, 2);

				if (!has)
				{
					wall.transform.parent = _platform;
					wall.transform.localPosition = new Vector3(0.0f, 0.0f, -5.0f);
					wall.transform.localScale = Vector3.one;

					wall.durability = _durability;
				}
				else
				{
					wall.durability = _durability;
				}
			}
			return null;
		};

		func(durability);
	}

	public void RemoveThiefWall()
	{
		Func<object> func = delegate
		{
			if (!ContainObject(Fly.Indexer.ThiefWall)) return null;

			var wall = GetObject<ThiefWall>(Fly.Indexer.ThiefWall);
			if (wall)
			{
				Fly.Indexer breakThiefWallIndexer;
				// The break effect is picked from durability before the decrement: a wall at 2
				// plays breakThiefWallB, and any other value plays breakThiefWallA.
				if (wall.durability == 2)
				{
					breakThiefWallIndexer = Fly.Indexer.breakThiefWallB;
				}
				else
				{
					breakThiefWallIndexer = Fly.Indexer.breakThiefWallA;
				}

				var breakThiefWall = GetObject<PackedSprite>(breakThiefWallIndexer);
				if(breakThiefWall)
				{
					Speaker.instance.Play(SoundTags.IG_FX_JELLY_BREAK);

					var dest = transform.position;
					dest.z -= 50.0f;

					breakThiefWall.transform.position = dest;
					breakThiefWall.transform.localScale = _stage.transform.localScale;
					breakThiefWall.PlayAnim(0);
					// The delegate is cleared before release so the pooled sprite doesn't call it
					// again when reused.
					breakThiefWall.SetAnimCompleteDelegate(delegate (SpriteBase anim)
					{
						breakThiefWall.SetAnimCompleteDelegate(null);

						RemoveObject(breakThiefWallIndexer);
						breakThiefWall = null;
					});
				}

				// One hit takes one point. A wall at 2 drops to 1 and stays, while a wall at 1
				// drops to 0 and breaks.
				int durability = --wall.durability;
				if (durability < 1)
				{
					// On breaking, only the first thief present, in A, B, C order, is completed,
					// and then the wall object is released.
					if(ContainObject(Fly.Indexer.ThiefA))
                    {
						var th = GetObject<Thief>(Fly.Indexer.ThiefA);
						if (th)
						{
							th.Complete();
						}
					}
					else if (ContainObject(Fly.Indexer.ThiefB))
					{
						var th = GetObject<Thief>(Fly.Indexer.ThiefB);
						if (th)
						{
							th.Complete();
						}
					}
					else if (ContainObject(Fly.Indexer.ThiefC))
					{
						var th = GetObject<Thief>(Fly.Indexer.ThiefC);
						if (th)
						{
							th.Complete();
						}
					}

					DestroyThiefWall();
				}
			}

			return null;
		};

		func();
	}

	public void DestroyThiefWall()
	{
		Func<object> func = delegate
		{
			if (!ContainObject(Fly.Indexer.ThiefWall)) return null;

			RemoveObject(Fly.Indexer.ThiefWall);

			return null;
		};

		func();
	}


	public void AddJewel(Category category)
	{
		Func<Category, object> func = delegate
		{
			// A new jewel is acquired from the flyweight pool only when the cell has none. It is
			// moved to layer 0, attached to the platform and loaded at this cell's grid position
			// with no equipment.
			if (!HasJewel())
			{
				var go = (GameObject)StageObject.flyweights.Acquire(0);
				LPUtilities.ChangeLayer(go, 0);

				var jewel = go.GetComponent<Jewel>();
				if (jewel)
				{
					jewel.gameObject.SetActive(true);
					jewel.transform.parent = _platform;
					jewel.transform.localScale = Vector3.one;
					jewel.transform.localPosition = Vector3.zero;
					jewel.transform.localEulerAngles = Vector3.zero;

					jewel.Load(_posX, _posY);
					jewel.equipment = Equipment.None;

					_jewel = jewel;
				}
			}

			// The category is set on every call, so an existing jewel is recoloured in place.
			_jewel.category = category;

			return null;
		};

		func(category);
	}

	public void AddRandomJewel(bool isJustStarted = false)
	{
		Func<bool, object> func = delegate
		{
			// Only an empty cell or a jewel still marked Random gets a new category.
			if (HasJewel() && _jewel.category != Category.Random)
				return null;

			// Random.Range with int bounds excludes the maximum, so a maxCategory of 5 yields
			// categories 0 to 4.
			var category = (Category)UnityEngine.Random.Range(0, _stage.controls.maxCategory);
			AddJewel(category);

			// Extras are added only during normal play: not on the initial fill and not in party
			// time. A coin is tried only when no turn equipment was added.
			if (!isJustStarted && !_stage.isPartyTime && HasJewel())
			{
				if (!jewel.EquipTurnRandomly())
				{
					jewel.EquipCoinRandomly();
				}

				jewel.AddRandomCount();
			}

			return null;
		};

		func(isJustStarted);
	}

	public void AddRandomJewelToConveyor()
	{
		Func<object> func = delegate
		{
			// Cells without a conveyor are skipped. With one, the conveyor itself picks the jewel.
			if (!ContainObject(Fly.Indexer.Conveyor)) return null;

			var conveyor = GetObject<Conveyor>(Fly.Indexer.Conveyor);
			conveyor.EquipRandomJewel();

			return null;
		};

		func();
	}

	public void ShowHyperEquipEffect()
	{
		Func<object> func = delegate
		{
			// Started by name so that DestroyEquipEffect can cancel it with StopCoroutine using
			// the same string.
			StartCoroutine("_showHyperEquipEffect");

			return null;
		};

		func();
	}

	private IEnumerator _showHyperEquipEffect()
	{
		var effect1 = GetObject<PackedSprite>(Fly.Indexer.EquipHyperEffect);
		if (effect1)
		{
			// The effect is placed at this cell's local position, 7 units toward negative z, and
			// released 0.3 seconds after its animation starts.
			var start = transform.localPosition;
			start.z -= (7);
			effect1.transform.localPosition = start;
			effect1.transform.localScale = Vector3.one;

			effect1.PlayAnim(0);

			yield return new WaitForSeconds(0.3f);

			RemoveObject(Fly.Indexer.EquipHyperEffect);
		}
	}

	public void DestroyEquipEffect()
	{
		Func<object> func = delegate
		{
			if (ContainObject(Fly.Indexer.EquipHyperEffect))
			{
				// Stopping the coroutine first keeps it from removing the effect a second time
				// after it has already been released here.
				StopCoroutine("_showHyperEquipEffect");
				RemoveObject(Fly.Indexer.EquipHyperEffect);
			}

			return null;
		};

		func();
	}

	public void UnloadJewel()
	{
		Func<object> func = delegate
		{
			// Unload is called on the jewel before the reference is dropped, unlike ClearJewel,
			// which only forgets it.
			if (_jewel)
			{
				_jewel.Unload();
				_jewel = null;
			}

			return null;
		};

		func();
	}

	public void ClearJewel()
	{
		Func<object> func = delegate
		{
			// Drops the reference without unloading, for a jewel that is moving to another cell
			// and must stay alive.
			_jewel = null;

			return null;
		};

		func();
	}

	public void PushJewel(Jewel j)
	{
		Action<Jewel> func = delegate
		{
			// The jewel's previous cell forgets it before Load places it at this cell's
			// coordinates.
			j.basehold.ClearJewel();

			j.Load(_posX, _posY);
		};

		func(j);
	}

	public void ConveyJewel(Jewel j)
	{
		Action<Jewel> func = delegate
		{
			// A null jewel empties this cell. Otherwise the jewel is moved to this cell's
			// coordinates through Convey.
			if (j != null)
			{
				j.Convey(_posX, _posY);
			}
			else
			{
				_jewel = null;
			}
		};

		func(j);
	}

	public bool HasJewel()
	{
		Func<bool> func = delegate
		{
			// Unity's overloaded == treats a destroyed jewel the same as a missing one.
			if (_jewel == null)
				return false;

			return true;
		};

		return func();
	}

	public void EquipPassage()
	{
		Func<object> func = delegate
		{
			// Passage replaces the whole state and clears the fixture, both portal indices and any
			// jewel.
			baseState = BaseHoldState.Passage;

			_fixtureCategory = FixtureCategory.None;
			_entranceIndex = -1;
			_exitIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	public void EquipEntrance()
	{
		Func<object> func = delegate
		{
			// Masking with ExitFilter before OR-ing in Entrance replaces the previous entrance
			// kind while keeping the bits ExitFilter passes. The other entrance methods follow the
			// same pattern.
			baseState = baseState & BaseHoldState.ExitFilter;
			baseState = baseState | BaseHoldState.Entrance;

			_fixtureCategory = FixtureCategory.None;
			_entranceIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	public void EquipBombEntrance()
	{
		Func<object> func = delegate
		{
			baseState = baseState & BaseHoldState.ExitFilter;
			baseState = baseState | BaseHoldState.BombEntrance;

			_fixtureCategory = FixtureCategory.None;
			_entranceIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	public void EquipWormholeEntrance(int index)
	{
		Func<int, object> func = delegate
		{
			// Only the wormhole entrance keeps a pairing index. The other entrances reset it to
			// -1.
			baseState = baseState & BaseHoldState.ExitFilter;
			baseState = baseState | BaseHoldState.WormholeEntrance;

			_fixtureCategory = FixtureCategory.None;
			_entranceIndex = index;

			UnloadJewel();

			return null;
		};

		func(index);
	}

	public void EquipBaramEntrance()
	{
		Func<object> func = delegate
		{
			baseState = baseState & BaseHoldState.ExitFilter;
			baseState = baseState | BaseHoldState.BaramEntrance;

			_fixtureCategory = FixtureCategory.None;
			_entranceIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	public void EquipMisteryEntrance()
	{
		Func<object> func = delegate
		{
			baseState = baseState & BaseHoldState.ExitFilter;
			baseState = baseState | BaseHoldState.MisteryEntrance;

			_fixtureCategory = FixtureCategory.None;
			_entranceIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	public void EquipChameleonEntrance()
	{
		Func<object> func = delegate
		{
			baseState = baseState & BaseHoldState.ExitFilter;
			baseState = baseState | BaseHoldState.ChameleonEntrance;

			_fixtureCategory = FixtureCategory.None;
			_entranceIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	public void EquipCupCakeExit()
	{
		Func<object> func = delegate
		{
			// Exits mirror the entrances: EntranceFilter keeps the entrance bits, then the exit
			// flag and its category are set.
			baseState = baseState & BaseHoldState.EntranceFilter;
			baseState = baseState | BaseHoldState.CakeExit;

			_fixtureCategory = FixtureCategory.None;
			exitCategory = ExitCategory.CupCake;
			_exitIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	public void EquipWormHoleExit(int index)
	{
		Func<int, object> func = delegate
		{
			baseState = baseState & BaseHoldState.EntranceFilter;
			baseState = baseState | BaseHoldState.WormholeExit;

			_fixtureCategory = FixtureCategory.None;
			exitCategory = ExitCategory.WormHole;
			_exitIndex = index;

			UnloadJewel();

			return null;
		};

		func(index);
	}

	public void EquipNotUsed()
	{
		Func<object> func = delegate
		{
			// Resets the cell to unused, clearing the state, categories, indices and jewel.
			baseState = BaseHoldState.NotUsed;

			_fixtureCategory = FixtureCategory.None;
			exitCategory = ExitCategory.None;
			_entranceIndex = -1;
			_exitIndex = -1;

			UnloadJewel();

			return null;
		};

		func();
	}

	/// <summary>
	/// Returns this so calls can be chained. The hint plays its sound, then removes itself when its
	/// animation completes.
	/// </summary>
	public BaseHold ShowHintEffect()
	{
		Func<BaseHold> func = (() =>
		{
			Speaker.instance.Play(SoundTags.IG_FX_HINT);

			var hint = GetObject<PackedSprite>(Fly.Indexer.Hint);
			if (hint)
			{
				hint.transform.parent = transform;
				hint.transform.localPosition = new Vector3(0.0f, 0.0f, -27.0f);
				hint.transform.localScale = Vector3.one;

				hint.PlayAnim(0);

				hint.SetAnimCompleteDelegate(delegate (SpriteBase anim)
				{
					hint.SetAnimCompleteDelegate(null);

					RemoveHintEffect();
				});
			}

			return this;
		});

		return func();
	}

	public void ShowFingerBaseEffect(LPDirection dir)
	{
		Func<LPDirection, object> func = (_dir) =>
		{
			var finger = GetObject<FingerBase>(Fly.Indexer.FingerBase);
			if (finger)
			{
				finger.transform.parent = transform;
				// The default offset is (40, -40). NorthWest and SouthEast both move the finger to
				// (-30, -40), and every other direction keeps the default.
				finger.transform.localPosition = new Vector3(40.0f, -40.0f, -30.0f);
				finger.transform.localScale = Vector3.one;

				if (_dir == LPDirection.NorthWest)
				{
					finger.transform.localPosition = new Vector3(-30.0f, -40.0f, -30.0f);
				}
				else if (_dir == LPDirection.SouthEast)
				{
					finger.transform.localPosition = new Vector3(-30.0f, -40.0f, -30.0f);
				}

				// The finger removes itself once its animation for the given direction ends.
				finger.PlayFingerAnimation(_dir, delegate
				{
					RemoveFingerBaseEffect();
				});
			}

			return null;
		};

		func(dir);
	}

	public void RemoveFingerBaseEffect()
	{
		Func<object> func = delegate
		{
			if (ContainObject(Fly.Indexer.FingerBase))
			{
				RemoveObject(Fly.Indexer.FingerBase);
			}

			return null;
		};

		func();
	}

	public void RemoveHintEffect()
	{
		Func<object> func = delegate
		{
			if (ContainObject(Fly.Indexer.Hint))
			{
				RemoveObject(Fly.Indexer.Hint);
			}

			return null;
		};

		func();
	}

	public BaseHold ShowClickHintEffect()
	{
		Func<BaseHold> func = delegate
		{
			// Unlike the other hints, this one has no completion callback and stays until
			// RemoveClickHintEffect is called.
			var clickHint = GetObject<PackedSprite>(Fly.Indexer.ClickHint);
			if (clickHint)
			{
				clickHint.transform.parent = transform;
				clickHint.transform.localPosition = new Vector3(0.0f, 0.0f, -27.0f);
				clickHint.transform.localScale = Vector3.one;

				clickHint.PlayAnim(0);
			}

			return this;
		};

		return func();
	}

	public void RemoveClickHintEffect()
	{
		Func<object> func = delegate
		{
			if (ContainObject(Fly.Indexer.ClickHint))
			{
				RemoveObject(Fly.Indexer.ClickHint);
			}

			return null;
		};

		func();
	}

	public BaseHold ShowPreviewHintEffect()
	{
		Func<BaseHold> func = (() =>
		{
			var hint = GetObject<PackedSprite>(Fly.Indexer.PreviewHint);
			if (hint)
			{
				hint.transform.parent = transform;
				hint.transform.localPosition = new Vector3(0.0f, 0.0f, -27.0f);
				hint.transform.localScale = Vector3.one;

				hint.PlayAnim(0);

				// Clearing the delegate before removal keeps the pooled sprite from running this
				// callback again.
				hint.SetAnimCompleteDelegate(delegate (SpriteBase anim)
				{
					hint.SetAnimCompleteDelegate(null);

					RemovePreviewHintEffect();
				});
			}

			return this;
		});

		return func();
	}

	public void RemovePreviewHintEffect()
	{
		Func<object> func = delegate
		{
			if (ContainObject(Fly.Indexer.PreviewHint))
			{
				RemoveObject(Fly.Indexer.PreviewHint);
			}

			return null;
		};

		func();
	}

	public BaseHold GetDirection(LPDirection dir)
	{
		Func<LPDirection, BaseHold> func = (_dir) =>
		{
			var x = _posX;
			var y = _posY;
			// Stage.Coordinate moves x and y one step in the given direction. Results outside the
			// fixed 9 by 11 grid give null; for example, x stepping from 8 to 9 returns null.
			Stage.Coordinate(_dir, ref x, ref y);

			if ((0 <= x) && (x < 9) && ((0 <= y) && (y < 11)))
			{
				return _stage.baseholds[x][y];
			}

			return null;
		};

		return func(dir);
	}

	public bool isValid
	{
		get
		{
			Func<bool> func = delegate
			{
				// Unlike GetDirection, this checks against the actual lengths of the baseholds
				// arrays.
				return ((0 <= _posX) && (_posX < _stage.baseholds.Length) && ((0 <= _posY) && (_posY < _stage.baseholds[_posX].Length)));
			};

			return func();
		}
	}

	public List<BaseHold> Collect(LPDirection dir)
	{
		Func<LPDirection, List<BaseHold>> func = (_dir) =>
		{
			var ret = new List<BaseHold>();

			// The walk starts at this cell and follows the direction until GetDirection returns
			// null. Cells that aren't map cells are skipped, but the walk goes on past them.
			for (var holdPtr = this; holdPtr && holdPtr.isValid; holdPtr = holdPtr.GetDirection(_dir))
			{
				if (holdPtr.isMap)
				{
					ret.Add(holdPtr);
				}
			}

			return ret;
		};

		return func(dir);
	}

	public List<BaseHold> CollectExceptBaram(LPDirection dir)
	{
		Func<LPDirection, List<BaseHold>> func = (_dir) =>
		{
			var ret = new List<BaseHold>();

			for (var holdPtr = this; holdPtr && holdPtr.isValid; holdPtr = holdPtr.GetDirection(_dir))
			{
				if (holdPtr.isMap)
				{
					ret.Add(holdPtr);
				}

				// A cell whose jewel carries Baram equipment is added first if it is a map cell,
				// and then ends the walk, so it is the last entry.
				if (holdPtr.jewel && (holdPtr.jewel.equipment == Equipment.Baram))
					break;
			}

			return ret;
		};

		return func(dir);
	}
}
