using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Jewel : StageObject
{
	#region equipment
	/// <summary>
	/// Makes it a hyper of the given shape; a hyper replaces any other equipment and keeps its colour.
	/// </summary>
	public void EquipHyper(HyperCategory c)
	{
		if (c == HyperCategory.Normal)
		{
			if (_equipment == Equipment.Hyper)
				equipment = Equipment.None;
			return;
		}

		equipment = Equipment.Hyper;
		hyperCategory = c;
		UpdateSprite();
	}

	/// <summary>
	/// The joint of a long or crossed run becomes the hyper of the run's shape.
	/// </summary>
	public void Hyperize(Sequence seq)
	{
		if (seq == null)
			return;

		EquipHyper(seq.category);
		if (_stage != null)
			_stage._history.AddHyperMatchingCount();
	}

	public void MakeRainBow()
	{
		EquipHyper(HyperCategory.I);
	}

	/// <summary>
	/// A bomb goes off when its timer runs out at the end of a turn; it counts down at each turn start.
	/// </summary>
	public void EquipBomb(int timer)
	{
		equipment = Equipment.Bomb;
		bombTimer = timer;
		if (_stage != null)
		{
			_stage.RemoveBombStartAction(OnBombTurnStart);
			_stage.RemoveBombEndAction(OnBombTurnEnd);
			_stage.AddBombStartAction(OnBombTurnStart);
			_stage.AddBombEndAction(OnBombTurnEnd);
		}
	}

	/// <summary>
	/// A windmill has no colour; it breaks when something next to it breaks.
	/// </summary>
	public void EquipBaram()
	{
		equipment = Equipment.Baram;
		category = Category.None;
	}

	/// <summary>
	/// A chameleon takes another colour at the end of every turn.
	/// </summary>
	public void EquipChameleon()
	{
		equipment = Equipment.Chameleon;
		if (_stage != null)
		{
			_stage.RemoveEndAction(ChangeChameleonColor);
			_stage.AddEndAction(ChangeChameleonColor);
		}
	}

	void EquipMistery()
	{
		equipment = Equipment.Mistery;
	}

	void EquipCoin(int coin)
	{
		equipment = Equipment.Coin;
		_jewelCoin = coin;
		AttachEffect(Fly.Indexer.Coin);
	}

	/// <summary>
	/// A cupcake has no colour and only leaves the board through a cupcake exit. Counted cupcakes
	/// are the ones made on the board.
	/// </summary>
	public void EquipCupCake(Equipment kind, bool count)
	{
		equipment = kind;
		_category = Category.None;
		_jewelTurn = 0;
		UpdateSprite();

		if (!count)
			return;

		switch (kind)
		{
			case Equipment.CupCake1: cupCakeCountA++; break;
			case Equipment.CupCake2: cupCakeCountB++; break;
			case Equipment.CupCake3: cupCakeCountC++; break;
		}
		if (_stage != null)
			_stage._history.AddCupCakeCount();
	}

	/// <summary>
	/// Turns it into a sun; breaking a sun sends it to the goal.
	/// </summary>
	public void EquipFireFlyLight()
	{
		equipment = Equipment.FireFlyLight;
	}

	/// <summary>
	/// What a normal entrance adds to the jewel it drops: a cupcake while the cake mission wants
	/// more, else the kind of piece the entrance makes, by the level's ratios.
	/// </summary>
	public void EquipRandom(BaseHold entrance)
	{
		if (entrance == null || _stage == null)
			return;

		StageControl controls = _stage.controls;

		if (controls.IsCupCakeReady)
		{
			Equipment kind = NextCupCake();
			if (kind != Equipment.None)
			{
				EquipCupCake(kind, true);
				return;
			}
		}

		BaseHoldState state = entrance.baseState;
		Stage.History history = _stage._history;

		if ((state & BaseHoldState.BombEntrance) == BaseHoldState.BombEntrance)
		{
			history.AddRandomBombCount();
			if (controls.IsBombReady)
			{
				EquipBomb(UnityEngine.Random.Range(controls.minBombTimer, controls.maxBombTimer));
				history.AddBombCount();
			}
		}
		else if ((state & BaseHoldState.BaramEntrance) == BaseHoldState.BaramEntrance)
		{
			history.AddRandomBaramCount();
			if (controls.IsBaramReady)
			{
				EquipBaram();
				history.AddBaramCount();
			}
		}
		else if ((state & BaseHoldState.MisteryEntrance) == BaseHoldState.MisteryEntrance)
		{
			history.AddRandomMisteryCount();
			if (controls.IsMisteryReady)
			{
				EquipMistery();
				history.AddMisteryCount();
			}
		}
		else if ((state & BaseHoldState.ChameleonEntrance) == BaseHoldState.ChameleonEntrance)
		{
			history.AddRandomChamelCount();
			if (controls.IsChameleonReady)
			{
				EquipChameleon();
				history.AddChamelCount();
			}
		}
	}

	static Equipment NextCupCake()
	{
		var kinds = new List<Equipment>();
		if (cupCakeCountA < cupCakeMissionCountA) kinds.Add(Equipment.CupCake1);
		if (cupCakeCountB < cupCakeMissionCountB) kinds.Add(Equipment.CupCake2);
		if (cupCakeCountC < cupCakeMissionCountC) kinds.Add(Equipment.CupCake3);
		return kinds.Count > 0 ? kinds[UnityEngine.Random.Range(0, kinds.Count)] : Equipment.None;
	}

	/// <summary>
	/// Gives the jewel extra moves when the level's turn-jewel rule fires; true when it did.
	/// </summary>
	public bool EquipTurnRandomly()
	{
		if (_stage == null || !_stage.controls.IsTurnJewelReady)
			return false;

		_jewelTurn = UnityEngine.Random.Range(1, _stage.controls.turnJewelMax + 1);
		_stage._history.AddTurnCount();
		return true;
	}

	/// <summary>
	/// Makes it a coin jewel when the level's coin-jewel rule fires; true when it did.
	/// </summary>
	public bool EquipCoinRandomly()
	{
		if (_stage == null || !_stage.controls.IsCoinJewelReady)
			return false;

		EquipCoin(UnityEngine.Random.Range(1, _stage.controls.coinJewelMax + 1));
		_stage._history.AddCoinCount();
		return true;
	}

	public void AddRandomCount()
	{
		if (_stage != null)
			_stage._history.AddRandomCount();
	}

	void OnBombTurnStart()
	{
		if (_equipment != Equipment.Bomb || _isAlreadyBang || _basehold == null)
			return;

		bombTimer--;
		if (_bombTimer <= _stage.bombTime && Speaker.instance)
			Speaker.instance.Play(SoundTags.IG_FX_BOMB_WARNING);
	}

	void OnBombTurnEnd()
	{
		if (_equipment != Equipment.Bomb || _isAlreadyBang || _basehold == null || _bombTimer > 0)
			return;

		// The level is lost to the bomb unless the player buys more time (Stage.PlusBombCount).
		_stage.controls.isBombed = true;
		if (Speaker.instance)
			Speaker.instance.Play(SoundTags.IG_FX_BOMB_EXPLOSION);
	}

	void ChangeChameleonColor()
	{
		if (_equipment != Equipment.Chameleon || _isAlreadyBang || _basehold == null)
			return;

		int max = Mathf.Max(1, _stage.controls.maxCategory);
		Category next = (Category)UnityEngine.Random.Range(0, max);
		if (max > 1 && next == _category)
			next = (Category)(((int)next + 1) % max);
		category = next;
	}
	#endregion

	#region bang
	/// <summary>
	/// The jewel's own hit: it is marked, plays its bang and waits in the stage's break list until
	/// the board settles. The overload with arguments hits its cell instead.
	/// </summary>
	public void NormalBang()
	{
		if (_isAlreadyBang || _basehold == null)
			return;

		_isAlreadyBang = true;
		if (_stage != null)
			_stage.breakJewels.Add(this);
		PlayBang();
	}

	public void NormalBang(bool hyper, bool scored)
	{
		if (_basehold != null)
			_basehold.NormalBang(hyper, scored);
	}

	/// <summary>
	/// A hit by a match or an effect of trigger's colour. A hyper goes off, a mystery opens, a sun
	/// flies to the goal; everything else breaks as a normal hit.
	/// </summary>
	public void Bang(Category trigger)
	{
		if (_isAlreadyBang || _basehold == null)
			return;

		if (_equipment == Equipment.Mistery)
		{
			MisteryBang();
			return;
		}

		if (_equipment == Equipment.FireFlyLight)
			_basehold.RemoveSun();

		bool hyper = IsHyper;
		NormalBang();

		if (hyper)
			Explode(trigger);
	}

	/// <summary>
	/// A mystery jewel opens into a plain jewel of its colour.
	/// </summary>
	public void MisteryBang()
	{
		if (_equipment != Equipment.Mistery)
			return;

		equipment = Equipment.None;
		if (_basehold != null)
			_basehold.BreakMistery(_category);
	}

	/// <summary>
	/// Breaks the jewel for good once the board has settled: the goals and the play statistics
	/// count it, its moves and coins are paid out, and it leaves the board.
	/// </summary>
	public void NormalBreak()
	{
		if (!_isAlreadyBang)
			return;

		// Taken down first, so Unload leaves the break list alone while the stage walks it.
		_isAlreadyBang = false;

		if (_basehold != null && _stage != null)
		{
			Scoreboard scoreboard = Scoreboard.instance;
			if (scoreboard != null)
			{
				if (scoreboard.missionType == MissionType.BlockClear)
				{
					if (IsColor(_category) && scoreboard.Achieve((int)_category, 0))
						scoreboard.Capture(_basehold, (int)_category, 1);
				}
				else if (scoreboard.missionType == MissionType.HyperClear)
				{
					if (IsHyper && !_breakIHyper && scoreboard.Achieve((int)_hyperCategory, 0))
						scoreboard.Capture(_basehold, (int)_category, 1, (int)_hyperCategory);
				}

				if (_isHyperFragment)
					scoreboard.Record(20);
			}

			_stage._history.AddHistory(this);
			if (IsHyper)
				_stage._history.AddHyperBreakingCount();
			// A broken jewel counts down the chain locks of its colour; the stage pares those at zero.
			_stage.RemoveChainLock(_category);

			if (_jewelTurn > 0)
			{
				_stage.controls.turn += _jewelTurn;
				_basehold.AnimWing(_jewelTurn);
			}
			if (_equipment == Equipment.Coin)
			{
				_stage.controls.coin += _jewelCoin;
				_basehold.AnimCoin();
			}
		}

		Unload();
	}

	/// <summary>
	/// The end-of-level sweep shows each jewel bursting before its cell is cleared.
	/// </summary>
	public void ClearBangJewel()
	{
		if (_sprite != null)
			_sprite.PlayAnim("Bang");
	}

	/// <summary>
	/// The bomb trigger item sets the bomb off; next runs when the explosion is over.
	/// </summary>
	public void BombExplosion(Action next)
	{
		if (!gameObject.activeInHierarchy)
		{
			if (next != null)
				next();
			return;
		}

		BeginReady();
		StartCoroutine(_bombExplosion(next, _life));
	}

	IEnumerator _bombExplosion(Action next, int life)
	{
		if (Speaker.instance)
			Speaker.instance.Play(SoundTags.IG_FX_BOMB_EXPLOSION);

		PackedSprite explosion = GetObject<PackedSprite>(Fly.Indexer.Explosion);
		if (explosion)
		{
			explosion.transform.parent = transform;
			explosion.transform.localPosition = new Vector3(0f, 0f, -20f);
			explosion.PlayAnim(0);
		}

		yield return new WaitForSeconds(EXPLOSION_TIME);

		if (life != _life)
			yield break;

		RemoveObject(Fly.Indexer.Explosion);
		EndReady();
		if (next != null)
			next();
	}

	/// <summary>
	/// The hyper's own effect, on the cells the stage previews for it when the hyper is touched
	/// (Stage.showTrail): a four clears its line up to a windmill, an L, T or X the cells around
	/// it, a rainbow every jewel of its colour. Hypers in the blast go off later, when the board
	/// has settled.
	/// </summary>
	void Explode(Category trigger)
	{
		if (_stage == null)
			return;

		BaseHold origin = _basehold;
		var targets = new List<BaseHold>();
		Fly.Indexer trail = Fly.Indexer.Jewel;
		SoundTags sound = SoundTags.IG_FX_HYPER_BREAK_SPRITE;

		switch (_hyperCategory)
		{
			case HyperCategory.FourVrt:
			case HyperCategory.FourAsc:
			case HyperCategory.FourDsc:
			case HyperCategory.Four:
			case HyperCategory.FourDia:
			{
				HyperCategory line = _hyperCategory;
				if (line == HyperCategory.Four || line == HyperCategory.FourDia)
				{
					HyperCategory[] lines = { HyperCategory.FourVrt, HyperCategory.FourAsc, HyperCategory.FourDsc };
					line = lines[UnityEngine.Random.Range(0, lines.Length)];
				}
				LPDirection[] dirs = Sequence.GetDirections(line);
				targets.AddRange(origin.CollectExceptBaram(dirs[0]));
				targets.AddRange(origin.CollectExceptBaram(dirs[1]));
				trail = line == HyperCategory.FourVrt ? Fly.Indexer.VrtTrail : (line == HyperCategory.FourAsc ? Fly.Indexer.AscTrail : Fly.Indexer.DscTrail);
				break;
			}
			case HyperCategory.L:
				targets.AddRange(origin.CollectNeighbors());
				AddHop(targets, origin, LPDirection.SouthEast, LPDirection.NorthEast);
				AddHop(targets, origin, LPDirection.South, LPDirection.SouthWest);
				AddHop(targets, origin, LPDirection.North, LPDirection.NorthWest);
				trail = Fly.Indexer.FlowerTrail;
				sound = SoundTags.IG_FX_HYPER_BREAK_FLOWER;
				break;
			case HyperCategory.T:
				targets.AddRange(origin.CollectNeighbors());
				AddHop(targets, origin, LPDirection.North, LPDirection.NorthEast);
				AddHop(targets, origin, LPDirection.North, LPDirection.NorthWest);
				AddHop(targets, origin, LPDirection.South, LPDirection.SouthEast);
				AddHop(targets, origin, LPDirection.South, LPDirection.SouthWest);
				AddHop(targets, origin, LPDirection.SouthEast, LPDirection.NorthEast);
				AddHop(targets, origin, LPDirection.SouthWest, LPDirection.NorthWest);
				trail = Fly.Indexer.FlowerTrail;
				sound = SoundTags.IG_FX_HYPER_BREAK_FLOWER;
				break;
			case HyperCategory.X:
				for (int d = 0; d <= 5; d++)
				{
					BaseHold hold = origin;
					for (int i = 0; i < 2; i++)
					{
						hold = hold.GetDirection((LPDirection)d);
						if (hold == null)
							break;
						if (hold.isMap)
							targets.Add(hold);
					}
				}
				trail = Fly.Indexer.FlowerTrail;
				sound = SoundTags.IG_FX_HYPER_BREAK_FLOWER;
				break;
			case HyperCategory.I:
			{
				Category color = IsColor(_category) ? _category : trigger;
				if (IsColor(color))
				{
					foreach (BaseHold hold in _stage.CollectBaseHold())
					{
						if (hold.category == color)
							targets.Add(hold);
					}
				}
				trail = Fly.Indexer.RainbowTrail;
				sound = SoundTags.IG_FX_HYPER_BREAK_RAINBOW;
				break;
			}
			default:
				return;
		}

		if (!_hyperCombiSound && Speaker.instance)
			Speaker.instance.Play(sound);

		var deferred = new List<Jewel>();
		foreach (BaseHold hold in targets)
		{
			if (hold == null || hold == origin)
				continue;

			Jewel j = hold.jewel;
			if (j != null && j.IsHyper && !j._isAlreadyBang && !j._breakIHyper)
			{
				if (!deferred.Contains(j))
					deferred.Add(j);
				continue;
			}
			hold.Bang(trigger, true, true);
		}

		if (deferred.Count > 0)
		{
			// The stage may be walking its hyper list right now, so they join it a frame later;
			// readyCount holds the breaks until then.
			readyCount++;
			_stage.StartCoroutine(_deferHypers(_stage, deferred, trigger));
		}

		origin.ShowHyperTrailEffect(trail, 0.2f);
	}

	static void AddHop(List<BaseHold> targets, BaseHold origin, LPDirection first, LPDirection second)
	{
		BaseHold step = origin.GetDirection(first);
		BaseHold hold = step != null ? step.GetDirection(second) : null;
		if (hold != null && hold.isMap)
			targets.Add(hold);
	}

	static IEnumerator _deferHypers(Stage stage, List<Jewel> hypers, Category trigger)
	{
		yield return null;

		// A hyper that went off or left its cell in the meantime is not hit again.
		foreach (Jewel j in hypers)
		{
			if (j == null || j._basehold == null || j._isAlreadyBang)
				continue;
			j._basehold._savedTrigger = trigger;
			stage.breakHypers.Add(j._basehold);
		}
		// A stage that started over in the meantime has set the count back to zero.
		if (readyCount > 0)
			readyCount--;
	}

	void PlayBang()
	{
		if (_sprite != null)
			_sprite.PlayAnim("Bang");

		if (!gameObject.activeInHierarchy)
			return;

		BeginReady();
		StartCoroutine(_bang(_life));
	}

	IEnumerator _bang(int life)
	{
		yield return new WaitForSeconds(BANG_TIME);

		if (life == _life)
			EndReady();
	}

	void BeginReady()
	{
		_readyHeld++;
		readyCount++;
	}

	void EndReady()
	{
		if (_readyHeld <= 0)
			return;
		_readyHeld--;
		if (readyCount > 0)
			readyCount--;
	}
	#endregion

	#region cupcake
	/// <summary>
	/// A cupcake reaching its exit is collected for the cake mission and leaves the board.
	/// </summary>
	public void EnterCupCake(BaseHold exit)
	{
		Scoreboard scoreboard = Scoreboard.instance;
		if (scoreboard != null && exit != null && scoreboard.missionType == MissionType.CakeMove && scoreboard.Achieve((int)_equipment, 0))
			scoreboard.Capture(exit, (int)_equipment, 1);

		if (Speaker.instance)
			Speaker.instance.Play(SoundTags.IG_FX_CUPCAKE_COLLECT);

		Unload();
	}
	#endregion
}
