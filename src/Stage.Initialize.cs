/*
 * Sets up a stage's board and the objects on it, and clears it again. InitBaseHold builds the grid
 * of BaseHold objects, and Initialize resets per-stage flags and shared static counters before
 * RemoveAll empties the holds. InitStageObjects then colours Random jewels, colours Random chain
 * locks and, for thief or boss missions, places thieves or the boss. PlaceRandomJewels works with
 * _judge: it reshapes and recolours candidate sequences and keeps a change only when
 * _judge.Query() returns false afterwards. SetFreeItem and SetFreeStageLevelEquipItem apply free
 * reward items (extra turns or hyper jewels) and record each hyper equip in _history.
 */
using JetBrains.Annotations;
using static Fly;
using System.Collections.Generic;
using UnityEngine;

public partial class Stage : MonoBehaviour
{
	/// <summary>
	/// Walks LPCommon.instance.FreeUseItem and applies each entry with the same three branches as
	/// SetFreeItem. A value that appears twice in the list is applied twice, so two mix-ball
	/// entries equip four hypers in total.
	/// </summary>
	public void SetFreeStageLevelEquipItem()
	{
		Logger.Log("SetEquipItem()");
		// The explicit enumerator with try/finally does what a foreach would. As with any List<T>
		// enumerator, adding to or removing from FreeUseItem while this loop runs makes MoveNext
		// throw.
		List<ushort>.Enumerator enumerator = LPCommon.instance.FreeUseItem.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				ushort current = enumerator.Current;
				// Each ushort is cast straight to the enum, so a value that matches none of the
				// three cases below passes through the switch with no effect.
				CommonRewardType t = (CommonRewardType)current;
				switch (t)
				{
				case CommonRewardType.CRT_ADDMOVE_THREE:
					this.ShowTurnTrail(3, true);
					break;
				case CommonRewardType.CRT_RAINBOW_BALL:
				{
					// Candidates come in two passes. The first pass takes jewels on movable holds
					// that are not hyper and carry no equipment.
					List<Jewel> usableJewels = this.CollectJewels();
					bool flag2 = usableJewels != null && usableJewels.Count > 0;
					if (flag2)
					{
						List<Jewel> lstJewels = new List<Jewel>();
						for (int i = 0; i < usableJewels.Count; i++)
						{
							bool flag3 = usableJewels[i].basehold.isMovable && !usableJewels[i].IsHyper && usableJewels[i].equipment == Equipment.None;
							if (flag3)
							{
								lstJewels.Add(usableJewels[i]);
							}
						}
						// The fallback runs only when the first pass found nothing. It accepts any
						// non-hyper jewel with a category other than None, whatever its hold's
						// movability or equipment.
						bool flag4 = lstJewels.Count == 0;
						if (flag4)
						{
							Logger.Log("can not find normal Jewel. ");
							for (int j = 0; j < usableJewels.Count; j++)
							{
								bool flag5 = usableJewels[j].category != Category.None && !usableJewels[j].IsHyper;
								if (flag5)
								{
									lstJewels.Add(usableJewels[j]);
								}
							}
						}
						bool flag6 = lstJewels.Count > 0;
						if (flag6)
						{
							// Random.Range with int arguments excludes the upper bound, so idx
							// always falls in 0..Count-1. For example, 5 candidates give an index
							// from 0 to 4.
							int idx = UnityEngine.Random.Range(0, lstJewels.Count);
							lstJewels[idx].EquipHyper(HyperCategory.I);
							lstJewels[idx].basehold.ShowHyperEquipEffect();
							// Each hyper that is actually equipped is counted once here. A mix
							// ball therefore adds one or two.
							this._history.AddEquipHyperCount();
						}
						else
						{
							Logger.LogError("can not find jewel");
						}
					}
					else
					{
						// When CollectJewels returns null or an empty list, nothing is equipped
						// and nothing is counted.
						Logger.LogError("equip rainbow item Error");
					}
					break;
				}
				case CommonRewardType.CRT_MIX_BALL:
				{
					List<Jewel> usableJewels2 = this.CollectJewels();
					bool flag7 = usableJewels2 != null && usableJewels2.Count > 0;
					if (flag7)
					{
						List<Jewel> lstJewels2 = new List<Jewel>();
						for (int k = 0; k < usableJewels2.Count; k++)
						{
							bool flag8 = usableJewels2[k].basehold.isMovable && !usableJewels2[k].IsHyper && usableJewels2[k].equipment == Equipment.None;
							if (flag8)
							{
								lstJewels2.Add(usableJewels2[k]);
							}
						}
						bool flag9 = lstJewels2.Count == 0;
						if (flag9)
						{
							Logger.Log("can not find normal Jewel. ");
							for (int l = 0; l < usableJewels2.Count; l++)
							{
								bool flag10 = usableJewels2[l].category != Category.None && !usableJewels2[l].IsHyper;
								if (flag10)
								{
									lstJewels2.Add(usableJewels2[l]);
								}
							}
						}
						bool flag11 = lstJewels2.Count <= 0;
						if (flag11)
						{
							Logger.LogError("can not find jewel");
						}
						else
						{
							int idx2 = UnityEngine.Random.Range(0, lstJewels2.Count);
							lstJewels2[idx2].EquipHyper(HyperCategory.Four);
							lstJewels2[idx2].basehold.ShowHyperEquipEffect();
							lstJewels2.RemoveAt(idx2);
							this._history.AddEquipHyperCount();
							bool flag12 = lstJewels2.Count <= 0;
							if (flag12)
							{
								Logger.LogError("can not find jewel");
							}
							else
							{
								idx2 = UnityEngine.Random.Range(0, lstJewels2.Count);
								lstJewels2[idx2].EquipHyper(HyperCategory.I);
								lstJewels2[idx2].basehold.ShowHyperEquipEffect();
								lstJewels2.Clear();
								this._history.AddEquipHyperCount();
							}
						}
					}
					else
					{
						Logger.LogError("equip mixball item Error");
					}
					break;
				}
				}
			}
		}
		finally
		{
			enumerator.Dispose();
		}
	}

	/// <summary>
	/// Applies one reward type immediately. The branches duplicate the per-entry logic of
	/// SetFreeStageLevelEquipItem, so a change to either should be made in both.
	/// </summary>
	public void SetFreeItem(CommonRewardType type)
	{
		Logger.Log("SetFreeItem type = " + type);
		CommonRewardType commonRewardType = type;
		switch (commonRewardType)
		{
		case CommonRewardType.CRT_ADDMOVE_THREE:
			this.ShowTurnTrail(3, true);
			break;
		case CommonRewardType.CRT_RAINBOW_BALL:
		{
			List<Jewel> usableJewels = this.CollectJewels();
			bool flag2 = usableJewels != null && usableJewels.Count > 0;
			if (flag2)
			{
				List<Jewel> lstJewels = new List<Jewel>();
				for (int i = 0; i < usableJewels.Count; i++)
				{
					bool flag3 = usableJewels[i].basehold.isMovable && !usableJewels[i].IsHyper && usableJewels[i].equipment == Equipment.None;
					if (flag3)
					{
						lstJewels.Add(usableJewels[i]);
					}
				}
				bool flag4 = lstJewels.Count == 0;
				if (flag4)
				{
					Logger.Log("can not find normal Jewel. ");
					for (int j = 0; j < usableJewels.Count; j++)
					{
						bool flag5 = usableJewels[j].category != Category.None && !usableJewels[j].IsHyper;
						if (flag5)
						{
							lstJewels.Add(usableJewels[j]);
						}
					}
				}
				bool flag6 = lstJewels.Count > 0;
				if (flag6)
				{
					int idx = UnityEngine.Random.Range(0, lstJewels.Count);
					lstJewels[idx].EquipHyper(HyperCategory.I);
					lstJewels[idx].basehold.ShowHyperEquipEffect();
					this._history.AddEquipHyperCount();
				}
				else
				{
					Logger.LogError("can not find jewel");
				}
			}
			else
			{
				Logger.LogError("equip rainbow item Error");
			}
			break;
		}
		case CommonRewardType.CRT_MIX_BALL:
		{
			List<Jewel> usableJewels2 = this.CollectJewels();
			bool flag7 = usableJewels2 != null && usableJewels2.Count > 0;
			if (flag7)
			{
				List<Jewel> lstJewels2 = new List<Jewel>();
				for (int k = 0; k < usableJewels2.Count; k++)
				{
					bool flag8 = usableJewels2[k].basehold.isMovable && !usableJewels2[k].IsHyper && usableJewels2[k].equipment == Equipment.None;
					if (flag8)
					{
						lstJewels2.Add(usableJewels2[k]);
					}
				}
				bool flag9 = lstJewels2.Count == 0;
				if (flag9)
				{
					Logger.Log("can not find normal Jewel. ");
					for (int l = 0; l < usableJewels2.Count; l++)
					{
						bool flag10 = usableJewels2[l].category != Category.None && !usableJewels2[l].IsHyper;
						if (flag10)
						{
							lstJewels2.Add(usableJewels2[l]);
						}
					}
				}
				bool flag11 = lstJewels2.Count <= 0;
				if (flag11)
				{
					Logger.LogError("can not find jewel");
				}
				else
				{
					int idx2 = UnityEngine.Random.Range(0, lstJewels2.Count);
					lstJewels2[idx2].EquipHyper(HyperCategory.Four);
					lstJewels2[idx2].basehold.ShowHyperEquipEffect();
					lstJewels2.RemoveAt(idx2);
					this._history.AddEquipHyperCount();
					bool flag12 = lstJewels2.Count <= 0;
					if (flag12)
					{
						Logger.LogError("can not find jewel");
					}
					else
					{
						idx2 = UnityEngine.Random.Range(0, lstJewels2.Count);
						lstJewels2[idx2].EquipHyper(HyperCategory.I);
						lstJewels2[idx2].basehold.ShowHyperEquipEffect();
						lstJewels2.Clear();
						this._history.AddEquipHyperCount();
					}
				}
			}
			else
			{
				Logger.LogError("equip mixball item Error");
			}
			break;
		}
		}
	}

	/// <summary>
	/// The manager's control is cached only when _tutorialControl is still null. The static
	/// TutorialControl.NewStage(this) call runs on every call.
	/// </summary>
	private void AddTutorialControl()
	{
		bool flag2 = this._tutorialControl == null;
		if (flag2)
		{
			this._tutorialControl = TutorialManager.instance.control;
		}
		TutorialControl.NewStage(this);
	}

	/// <summary>
	/// Creates one empty GameObject per entry of _line under _anchor, then a 9-column grid of
	/// MAX_BASE_HEIDHT holds from _baseholdPrefab, each parented to its column's line. _line must
	/// have at least 9 entries because column j uses _line[j].
	/// </summary>
	private void InitBaseHold()
	{
		Logger.Log("InitBaseHold");
		for (int i = 0; i < this._line.Length; i++)
		{
			this._line[i] = new GameObject();
			this._line[i].transform.parent = this._anchor;
			// The lines start at local position (1,1,1), not the origin; holds are then placed
			// relative to their line.
			this._line[i].transform.localPosition = Vector3.one;
			this._line[i].name = string.Format("line[{0}]", i);
		}
		this._baseholds = new BaseHold[9][];
		this.isForbidCreateFall = false;
		for (int j = 0; j < this._baseholds.Length; j++)
		{
			this._baseholds[j] = new BaseHold[MAX_BASE_HEIDHT];
			for (int k = 0; k < this._baseholds[j].Length; k++)
			{
				this._baseholds[j][k] = UnityEngine.Object.Instantiate<BaseHold>(this._baseholdPrefab);
				this._baseholds[j][k].name = string.Format("Base[{0}][{1}]", j, k);
				this._baseholds[j][k].transform.parent = this._line[j].transform;
				this._baseholds[j][k].SetXY(j, k);
				bool flag2 = false;
				// Odd columns are shifted down by BASE_DIS_Y_HALF, which staggers the columns, and
				// every hold is lowered by 60. For example, column 3, row 2 sits at (3*BASE_DIS_X,
				// 2*BASE_DIS_Y - BASE_DIS_Y_HALF - 60).
				bool flag3 = j % 2 == 1;
				if (flag3)
				{
					flag2 = true;
				}
				bool flag4 = flag2;
				if (flag4)
				{
					this._baseholds[j][k].transform.localPosition = new Vector3((float)j * BASE_DIS_X, (float)k * BASE_DIS_Y - BASE_DIS_Y_HALF - 60f, 0f);
					this._baseholds[j][k].isOdd = true;
				}
				else
				{
					this._baseholds[j][k].transform.localPosition = new Vector3((float)j * BASE_DIS_X, (float)k * BASE_DIS_Y - 60f, 0f);
					this._baseholds[j][k].isOdd = false;
				}
			}
		}
	}

	/// <summary>
	/// Safe to call before _events exists; a null list is left as it is.
	/// </summary>
	public void RemoveEvent()
	{
		bool flag2 = this._events != null;
		if (flag2)
		{
			this._events.Clear();
		}
	}

	/// <summary>
	/// Clears per-stage state without destroying the grid. Counters and the use-item delegate are
	/// reset, and each collection is cleared only if it exists. Boundaries and bujang are removed,
	/// then Unload is called on every BaseHold while the array and its objects are kept.
	/// </summary>
	public void RemoveAll()
	{
		this.chainCount = 0;
		this.useItemDelegate = null;
		this._boss = null;
		// These are static counters, so resetting them affects every Stage instance, not just this
		// one.
		Shild.shildCount = 0;
		Armor.armorCount = 0;
		bool flag2 = this._multiBaseObjects != null;
		if (flag2)
		{
			this._multiBaseObjects.Clear();
		}
		bool flag3 = this._breakHypers != null;
		if (flag3)
		{
			this._breakHypers.Clear();
		}
		bool flag4 = this._breakJewels != null;
		if (flag4)
		{
			this._breakJewels.Clear();
		}
		bool flag5 = this._breakBaseHolds != null;
		if (flag5)
		{
			this._breakBaseHolds.Clear();
		}
		bool flag6 = this._chainLocks != null;
		if (flag6)
		{
			this._chainLocks.Clear();
		}
		bool flag7 = this._impacted != null;
		if (flag7)
		{
			this._impacted.Clear();
		}
		bool flag8 = this._pared != null;
		if (flag8)
		{
			this._pared.Clear();
		}
		this.RemoveEvent();
		this.RemoveBoundary();
		this.RemoveBujang();
		bool flag9 = this._baseholds == null;
		if (!flag9)
		{
			for (int i = 0; i < this._baseholds.Length; i++)
			{
				for (int j = 0; j < this._baseholds[i].Length; j++)
				{
					BaseHold baseHold = this._baseholds[i][j];
					baseHold.Unload();
				}
			}
			// Runs only after every hold has been unloaded, so the refresh pass sees the whole
			// grid in its unloaded state.
			this.UpdateBaseHoldInfo();
		}
	}

	/// <summary>
	/// Resets the flags, timers and per-class static counters on Jewel and BaseHold, reinitialises
	/// _history, and only then calls RemoveAll. The counters are static, so they start from zero
	/// for the next stage whichever instance ran before.
	/// </summary>
	public void Initialize()
	{
		this._isRefreshed = false;
		this.isFinished = false;
		this.isPartyTime = false;
		this.isRemainBlockBanging = false;
		this.makeHoneyTurn = true;
		this._isAlphaRising = false;
		this._warnSound = false;
		Jewel.readyCount = 0;
		Jewel.cupCakeCountA = 0;
		Jewel.cupCakeCountB = 0;
		Jewel.cupCakeCountC = 0;
		BaseHold.jellyCount = 0;
		this.hyperBangCount = 0;
		this._warningTime = 0f;
		this._warningValue = 0f;
		this._alphaTime = 0f;
		this._alphaValue = 0f;
		this.firstload = false;
		this._history.Init();
		this.RemoveAll();
	}

	/// <summary>
	/// Builds a 9 by MAX_BASE_HEIDHT count map. For each hold that contains a ThiefWall, every hold
	/// in its CollectNeighborsForThief set that also contains a ThiefWall gets +1. A wall hold
	/// listed in the thief-neighbour sets of 7 wall holds ends with 7. Returns null when the grid
	/// has not been built.
	/// </summary>
	public int[][] GetPseudoMapForThief()
	{
		int[][] result;
		bool flag2 = this._baseholds == null;
		if (flag2)
		{
			result = null;
		}
		else
		{
			int[][] map = new int[][]
			{
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT],
				new int[MAX_BASE_HEIDHT]
			};
			for (int i = 0; i < this._baseholds.Length; i++)
			{
				for (int j = 0; j < this._baseholds[i].Length; j++)
				{
					BaseHold baseHold = this._baseholds[i][j];
					bool flag3 = baseHold != null && baseHold.ContainObject(Fly.Indexer.ThiefWall);
					if (flag3)
					{
						HashSet<BaseHold> lstNeibors = baseHold.CollectNeighborsForThief();
						foreach (BaseHold item in lstNeibors)
						{
							bool flag4 = item != null && item.ContainObject(Fly.Indexer.ThiefWall);
							if (flag4)
							{
								// posX and posY index the map directly, so every neighbour must
								// lie inside the 9 columns and MAX_BASE_HEIDHT rows.
								map[item.posX][item.posY]++;
							}
						}
						lstNeibors.Clear();
					}
				}
			}
			result = map;
		}
		return result;
	}

	/// <summary>
	/// Places thieves for a ThiefClear mission. Wall holds are sorted into large, middle and small
	/// candidate lists by their map count. The required counts are read from Scoreboard mission
	/// slots 0, 1 and 2, and a random placement that meets those counts is searched for. A hold can
	/// be a candidate in more than one list.
	/// </summary>
	public void CalculateThiefArea()
	{
		Logger.Log("CalculateThiefArea");
		int[][] arrPseudoMaps = this.GetPseudoMapForThief();
		List<BaseHold> lstLargeArea = new List<BaseHold>();
		List<BaseHold> lstMiddleArea = new List<BaseHold>();
		List<BaseHold> lstSmallArea = new List<BaseHold>();
		for (int i = 0; i < arrPseudoMaps.Length; i++)
		{
			// Each map index is checked against the baseholds property's lengths before _baseholds
			// is read at that position.
			bool flag2 = i >= 0 && i < this.baseholds.Length;
			if (flag2)
			{
				for (int j = 0; j < arrPseudoMaps[i].Length; j++)
				{
					bool flag3 = j >= 0 && j < this.baseholds[i].Length;
					if (flag3)
					{
						// Thresholds: a count of 19 or more qualifies as large; 7 or more
						// qualifies as middle, but only if at least 6 of CollectNeighbors contain
						// a ThiefWall; 1 or more qualifies as small. A count of 20 with 6 wall
						// neighbours lands in all three lists.
						bool flag4 = arrPseudoMaps[i][j] >= 19;
						if (flag4)
						{
							lstLargeArea.Add(this._baseholds[i][j]);
						}
						bool flag5 = arrPseudoMaps[i][j] >= 7;
						if (flag5)
						{
							BaseHold[] arrNghbor = this._baseholds[i][j].CollectNeighbors();
							int wallCount = 0;
							foreach (BaseHold item in arrNghbor)
							{
								bool flag6 = item != null && item.ContainObject(Fly.Indexer.ThiefWall);
								if (flag6)
								{
									wallCount++;
								}
							}
							arrNghbor = null;
							bool flag7 = wallCount >= 6;
							if (flag7)
							{
								lstMiddleArea.Add(this._baseholds[i][j]);
							}
						}
						bool flag8 = arrPseudoMaps[i][j] >= 1;
						if (flag8)
						{
							lstSmallArea.Add(this._baseholds[i][j]);
						}
					}
				}
			}
		}
		Logger.Log(string.Concat(new object[]
		{
			"lstLargeArea.Count = ",
			lstLargeArea.Count,
			", lstMiddleArea = ",
			lstMiddleArea.Count,
			", lstSmallArea = ",
			lstSmallArea.Count
		}));
		arrPseudoMaps = null;
		// Negative mission values are clamped to 0, which means that size is not needed.
		int needLarge = Mathf.Max(Scoreboard.instance.GetMissionInfo(0), 0);
		int needMiddle = Mathf.Max(Scoreboard.instance.GetMissionInfo(1), 0);
		int needSmall = Mathf.Max(Scoreboard.instance.GetMissionInfo(2), 0);
		// A shortfall is only reported on MapInfoTool and in the log. The selection below still
		// runs and may place fewer thieves, or none.
		bool flag9 = needLarge > lstLargeArea.Count || needMiddle > lstMiddleArea.Count || needSmall > lstSmallArea.Count;
		if (flag9)
		{
			// Converting a UnityEngine.Object to bool tests that the instance exists and has not
			// been destroyed.
			bool flag10 = MapInfoTool.instance;
			if (flag10)
			{
				MapInfoTool.instance.SetDescLabel("Initializing failure", "Please check mission objectives.");
			}
			Logger.Log(string.Concat(new object[]
			{
				"lstLargeArea.Count = ",
				lstLargeArea.Count,
				", lstMiddleArea.Count = ",
				lstMiddleArea.Count,
				", lstSmallArea.Count = ",
				lstSmallArea.Count
			}));
			Logger.LogError("objective is wrong.");
		}
		bool bFoundMiddle = false;
		BaseHold baseLarge = null;
		List<BaseHold> middles = new List<BaseHold>();
		List<BaseHold> smalls = new List<BaseHold>();
		List<BaseHold> stops = new List<BaseHold>();
		// Large mode tries random large candidates one by one. For each, stops holds the large and
		// its thief neighbours, middles are chosen greedily, and smalls are the small candidates
		// outside the large's neighbour set. A candidate that cannot supply enough middles and
		// smalls is dropped from lstLargeArea, and the next is tried.
		bool flag11 = needLarge > 0;
		if (flag11)
		{
			while (lstLargeArea.Count > 0)
			{
				int idx = UnityEngine.Random.Range(0, lstLargeArea.Count);
				baseLarge = lstLargeArea[idx];
				HashSet<BaseHold> setNeighbor = lstLargeArea[idx].CollectNeighborsForThief();
				smalls.Clear();
				middles.Clear();
				stops.Clear();
				stops.Add(baseLarge);
				stops.AddRange(setNeighbor);
				bool flag12 = needMiddle > 0;
				if (flag12)
				{
					foreach (BaseHold item2 in lstMiddleArea)
					{
						// A middle is accepted only if neither it nor any of its neighbours is in
						// stops. Its neighbours are then added to stops, so later middles cannot
						// touch it or the large.
						bool flag13 = item2 != baseLarge && !stops.Contains(item2);
						if (flag13)
						{
							bFoundMiddle = false;
							BaseHold[] arrNeighbor = item2.CollectNeighbors();
							foreach (BaseHold item3 in arrNeighbor)
							{
								bool flag14 = stops.Contains(item3);
								if (flag14)
								{
									bFoundMiddle = true;
									break;
								}
							}
							bool flag15 = !bFoundMiddle;
							if (flag15)
							{
								stops.AddRange(arrNeighbor);
								middles.Add(item2);
							}
							arrNeighbor = null;
						}
					}
				}
				bool flag16 = needSmall > 0;
				if (flag16)
				{
					foreach (BaseHold item4 in lstSmallArea)
					{
						bool flag17 = item4 != baseLarge && !setNeighbor.Contains(item4);
						if (flag17)
						{
							smalls.Add(item4);
						}
					}
				}
				setNeighbor.Clear();
				bool flag18 = middles.Count >= needMiddle;
				if (flag18)
				{
					// Random removal until the list holds exactly needMiddle leaves a random
					// subset. For example, 5 middles with needMiddle 2 lose 3 random entries.
					while (middles.Count > needMiddle)
					{
						int idx2 = UnityEngine.Random.Range(0, middles.Count);
						Logger.Log("middles.Count = " + middles.Count + "i = " + idx2);
						middles.RemoveAt(idx2);
					}
					// Each chosen middle and its CollectNeighbors are removed from the smalls, so
					// no small thief sits on or beside a middle one.
					foreach (BaseHold item5 in middles)
					{
						bool flag19 = smalls.Contains(item5);
						if (flag19)
						{
							smalls.Remove(item5);
						}
						foreach (BaseHold item6 in item5.CollectNeighbors())
						{
							bool flag20 = smalls.Contains(item6);
							if (flag20)
							{
								smalls.Remove(item6);
							}
						}
					}
					bool flag21 = smalls.Count >= needSmall;
					if (flag21)
					{
						while (smalls.Count > needSmall)
						{
							int idx3 = UnityEngine.Random.Range(0, smalls.Count);
							smalls.RemoveAt(idx3);
						}
						// This break is the only way out of the loop with baseLarge still set.
						// When the candidates run out, baseLarge is null and nothing is equipped
						// in large mode.
						break;
					}
					baseLarge = null;
					lstLargeArea.RemoveAt(idx);
				}
				else
				{
					baseLarge = null;
					lstLargeArea.RemoveAt(idx);
				}
			}
			stops.Clear();
			bool flag22 = baseLarge != null;
			if (flag22)
			{
				// The large gets EquipThiefA, each chosen middle EquipThiefB(0) and each chosen
				// small EquipThiefC(0).
				baseLarge.EquipThiefA();
				for (int k = 0; k < middles.Count; k++)
				{
					middles[k].EquipThiefB(0);
				}
				for (int l = 0; l < smalls.Count; l++)
				{
					smalls[l].EquipThiefC(0);
				}
			}
		}
		else
		{
			// No large is needed. Middles are chosen with the same greedy rule, but stops starts
			// empty, and every non-null small candidate enters smalls.
			bool flag23 = needMiddle > 0;
			if (flag23)
			{
				foreach (BaseHold item7 in lstMiddleArea)
				{
					bool flag24 = !stops.Contains(item7);
					if (flag24)
					{
						bFoundMiddle = false;
						BaseHold[] arrNeighbor2 = item7.CollectNeighbors();
						foreach (BaseHold item8 in arrNeighbor2)
						{
							bool flag25 = stops.Contains(item8);
							if (flag25)
							{
								bFoundMiddle = true;
								break;
							}
						}
						bool flag26 = !bFoundMiddle;
						if (flag26)
						{
							stops.AddRange(arrNeighbor2);
							middles.Add(item7);
						}
						arrNeighbor2 = null;
					}
				}
				stops.Clear();
				bool flag27 = needSmall > 0;
				if (flag27)
				{
					foreach (BaseHold item9 in lstSmallArea)
					{
						bool flag28 = item9 != null;
						if (flag28)
						{
							smalls.Add(item9);
						}
					}
				}
				bool flag29 = middles.Count >= needMiddle;
				if (flag29)
				{
					while (middles.Count > needMiddle)
					{
						int idx4 = UnityEngine.Random.Range(0, middles.Count);
						middles.RemoveAt(idx4);
					}
					foreach (BaseHold item10 in middles)
					{
						bool flag30 = smalls.Contains(item10);
						if (flag30)
						{
							smalls.Remove(item10);
						}
						foreach (BaseHold item11 in item10.CollectNeighbors())
						{
							bool flag31 = smalls.Contains(item11);
							if (flag31)
							{
								smalls.Remove(item11);
							}
						}
					}
					bool flag32 = smalls.Count >= needSmall;
					if (flag32)
					{
						while (smalls.Count > needSmall)
						{
							int idx5 = UnityEngine.Random.Range(0, smalls.Count);
							smalls.RemoveAt(idx5);
						}
					}
					else
					{
						// With too few smalls left, the middles are dropped. Since needMiddle is
						// above 0 here, the check below then equips nothing.
						middles.Clear();
					}
				}
				// Equipping happens only when exactly needMiddle middles were kept. If the greedy
				// pass found fewer, no thief is placed.
				bool flag33 = middles.Count == needMiddle;
				if (flag33)
				{
					for (int m = 0; m < middles.Count; m++)
					{
						middles[m].EquipThiefB(0);
					}
					for (int n = 0; n < smalls.Count; n++)
					{
						smalls[n].EquipThiefC(0);
					}
				}
			}
			else
			{
				bool flag34 = needSmall > 0;
				if (flag34)
				{
					// Only smalls are needed: candidates are trimmed at random down to needSmall,
					// and thieves are placed only if that many existed. Need 3 from 5 candidates
					// equips 3; need 3 from 2 candidates equips none.
					while (lstSmallArea.Count > needSmall)
					{
						int idx6 = UnityEngine.Random.Range(0, lstSmallArea.Count);
						lstSmallArea.RemoveAt(idx6);
					}
					bool flag35 = lstSmallArea.Count == needSmall;
					if (flag35)
					{
						for (int num = 0; num < lstSmallArea.Count; num++)
						{
							lstSmallArea[num].EquipThiefC(0);
						}
					}
				}
			}
		}
		baseLarge = null;
		middles.Clear();
		smalls.Clear();
		lstLargeArea.Clear();
		lstMiddleArea.Clear();
		lstSmallArea.Clear();
	}

	/// <summary>
	/// Order matters. Jewels get colours first, then Random chain locks, and only then thieves
	/// (ThiefClear) or the boss (BossClear); other mission types stop after the colouring.
	/// </summary>
	public void InitStageObjects()
	{
		this.PlaceRandomJewels();
		this.PlaceRandomChainLock();
		bool flag2 = Scoreboard.instance.missionType == MissionType.ThiefClear;
		if (flag2)
		{
			this.CalculateThiefArea();
		}
		else
		{
			bool flag3 = Scoreboard.instance.missionType == MissionType.BossClear;
			if (flag3)
			{
				this.InitBoss();
			}
		}
	}

	/// <summary>
	/// Builds a pool of categories from Yellow up to, but not including, maxCategory. Colours
	/// already used by fixed chain locks are removed from the pool. Each Random lock then draws and
	/// removes one colour, so Random locks get distinct colours while the pool lasts.
	/// </summary>
	public void PlaceRandomChainLock()
	{
		List<Category> categories = new List<Category>();
		Category i = Category.Yellow;
		while ((int)i < this._controls.maxCategory)
		{
			categories.Add(i);
			i++;
		}
		ChainLock chain = null;
		foreach (BaseHold item in this._chainLocks)
		{
			chain = item.GetObject<ChainLock>(Fly.Indexer.ChainLock);
			bool flag2 = chain;
			if (flag2)
			{
				// List.Remove drops only the first match and does nothing for a colour no longer
				// in the pool, so two fixed locks of the same colour are harmless.
				categories.Remove(chain.category);
			}
		}
		foreach (BaseHold item2 in this._chainLocks)
		{
			chain = item2.GetObject<ChainLock>(Fly.Indexer.ChainLock);
			bool flag3 = chain && chain.category == Category.Random;
			if (flag3)
			{
				// With more Random locks than free colours, the pool is refilled from the full
				// colour range once it runs out, so later Random locks may share a colour.
				if (categories.Count == 0)
				{
					for (Category c = Category.Yellow; (int)c < this._controls.maxCategory; c++)
					{
						categories.Add(c);
					}
				}
				int idx = UnityEngine.Random.Range(0, categories.Count);
				chain.category = categories[idx];
				categories.RemoveAt(idx);
			}
		}
	}

	/// <summary>
	/// Colours the board in three phases. First it collects the placement holds that still need a
	/// colour. Next, if _judge reports sequences, it reshapes one sequence and colours it so that
	/// _judge.Query() returns false. Last, it gives each remaining placement a random colour that
	/// HasMatch rejects for no neighbour.
	/// </summary>
	public void PlaceRandomJewels()
	{
		List<BaseHold> lstPlacements = new List<BaseHold>();
		for (int i = 0; i < this._baseholds.Length; i++)
		{
			for (int j = 0; j < this._baseholds[i].Length; j++)
			{
				BaseHold baseHold = this._baseholds[i][j];
				// Placements are matchable holds with no jewel or a Random-category jewel.
				// Conveyor entrances also get a random jewel. Non-matchable holds in the Empty
				// state are switched to Normal.
				if (baseHold.isMatchable)
				{
					bool flag2 = !baseHold.jewel || baseHold.jewel.category == Category.Random;
					if (flag2)
					{
						lstPlacements.Add(baseHold);
					}
					bool isConveyorEntrance = baseHold.isConveyorEntrance;
					if (isConveyorEntrance)
					{
						baseHold.AddRandomJewelToConveyor();
					}
				}
				else
				{
					bool flag3 = baseHold.baseState == BaseHoldState.Empty;
					if (flag3)
					{
						baseHold.baseState = BaseHoldState.Normal;
					}
				}
			}
		}
		bool isResolved = false;
		bool flag4 = this._judge.QueryForBaseHoldSequence(true);
		if (flag4)
		{
			List<int> idxs = new List<int>();
			List<BaseHold> lstLockedBaseholds = new List<BaseHold>();
			// The indices let each sequence in _judge.setOfBaseHoldSequences be tried at most
			// once, in random order, since every attempt ends by removing its index.
			for (int k = 0; k < this._judge.setOfBaseHoldSequences.Count; k++)
			{
				idxs.Add(k);
			}
			while (!isResolved && idxs.Count > 0)
			{
				int idxI = UnityEngine.Random.Range(0, idxs.Count);
				BaseHoldSequence lstBaseHoldSeq = this._judge.setOfBaseHoldSequences[idxs[idxI]];
				bool bBreak = false;
				foreach (BaseHold bhold in lstBaseHoldSeq)
				{
					// In this phase every member must be a placement. A sequence that touches any
					// fixed jewel is discarded.
					if (!lstPlacements.Contains(bhold))
					{
						bBreak = true;
					}
				}
				bool flag5 = bBreak;
				if (flag5)
				{
					idxs.RemoveAt(idxI);
				}
				else
				{
					foreach (BaseHold item in lstBaseHoldSeq)
					{
						// A member whose base state has numeric value 0 may be swapped for a
						// neighbour that is outside the sequence, is a placement, also has state 0
						// and has no wall between the two. The sequence object inside _judge's set
						// is edited in place.
						bool flag6 = (int)item.baseState == 0;
						if (flag6)
						{
							BaseHold[] arrNghbor = item.CollectNeighbors();
							foreach (BaseHold current in arrNghbor)
							{
								bool flag7 = current == null;
								if (!flag7)
								{
									bool flag8 = !lstBaseHoldSeq.Contains(current) && lstPlacements.Contains(current) && (int)current.baseState == 0 && !item.hasWall(current);
									if (flag8)
									{
										lstBaseHoldSeq.Remove(item);
										lstBaseHoldSeq.AddLast(current);
										// isResolved first signals that a swap was found. It is
										// cleared at once and set again only when a colour passes
										// the Query check below.
										isResolved = true;
										break;
									}
								}
							}
						}
						bool flag9 = isResolved;
						if (flag9)
						{
							break;
						}
					}
					bool flag10 = isResolved;
					if (flag10)
					{
						isResolved = false;
						// Colours are tried from 0 upward. Holds without a jewel get one and are
						// recorded so they can be unloaded if no colour works.
						for (int k2 = 0; k2 < (int)this._controls.maxCategory; k2++)
						{
							Logger.Log("Category = " + (Category)k2);
							foreach (BaseHold current2 in lstBaseHoldSeq)
							{
								bool flag11 = !current2.HasJewel();
								if (flag11)
								{
									current2.AddJewel((Category)k2);
									lstLockedBaseholds.Add(current2);
								}
								else
								{
									current2.jewel.category = (Category)k2;
								}
							}
							// The first colour for which _judge.Query() returns false is kept, and
							// the sequence's holds leave lstPlacements so the final pass will not
							// recolour them.
							bool flag12 = !this._judge.Query();
							if (flag12)
							{
								foreach (BaseHold current3 in lstBaseHoldSeq)
								{
									bool flag13 = lstPlacements.Contains(current3);
									if (flag13)
									{
										lstPlacements.Remove(current3);
									}
								}
								isResolved = true;
								break;
							}
						}
					}
					idxs.RemoveAt(idxI);
					bool flag14 = !isResolved;
					if (flag14)
					{
						foreach (BaseHold current4 in lstLockedBaseholds)
						{
							current4.UnloadJewel();
						}
					}
					lstLockedBaseholds.Clear();
				}
			}
			idxs.Clear();
			// Second attempt, used only when the first found nothing. Sequences may now contain
			// fixed jewels, but any member that is neither a placement nor holding a jewel
			// disqualifies the sequence.
			bool flag15 = !isResolved;
			if (flag15)
			{
				for (int j2 = 0; j2 < this._judge.setOfBaseHoldSequences.Count; j2++)
				{
					idxs.Add(j2);
				}
				while (!isResolved && idxs.Count > 0)
				{
					int idxS = UnityEngine.Random.Range(0, idxs.Count);
					BaseHoldSequence lstBaseHoldSeq2 = this._judge.setOfBaseHoldSequences[idxs[idxS]];
					BaseHold core = null;
					BaseHold jLocked = null;
					BaseHold jLockble = null;
					BaseHold jNothing = null;
					Category unlockedColor = Category.None;
					bool bBreak2 = false;
					foreach (BaseHold item2 in lstBaseHoldSeq2)
					{
						// The first two fixed jewels become jLocked and jLockble. A third fixed
						// jewel, or the last placement seen, becomes jNothing.
						bool flag16 = !lstPlacements.Contains(item2) && item2.HasJewel();
						if (flag16)
						{
							bool flag17 = jLocked == null;
							if (flag17)
							{
								jLocked = item2;
							}
							else
							{
								bool flag18 = jLockble == null;
								if (flag18)
								{
									jLockble = item2;
								}
								else
								{
									jNothing = item2;
								}
							}
						}
						else
						{
							bool flag19 = lstPlacements.Contains(item2);
							if (flag19)
							{
								jNothing = item2;
							}
							else
							{
								bBreak2 = true;
								break;
							}
						}
					}
					// Choosing the core hold to move out. With one fixed jewel, that jewel is the
					// core and colours are tried in a loop. With two fixed jewels of the same
					// colour, jNothing is the core and that colour is used. Otherwise, the fixed
					// jewel that does not agree with the other members is the core. For example,
					// [Red fixed, Red fixed, placement C] moves C and paints its replacement Red.
					bool flag20 = !bBreak2 && jLocked != null;
					if (flag20)
					{
						bool flag21 = jLockble == null;
						if (flag21)
						{
							bool flag22 = (int)jLocked.baseState == 0;
							if (flag22)
							{
								core = jLocked;
							}
						}
						else
						{
							bool flag23 = jNothing != null;
							if (flag23)
							{
								bool flag24 = jLocked.category != Category.None && jLocked.category == jLockble.category;
								if (flag24)
								{
									bool flag25 = (int)jNothing.baseState == 0;
									if (flag25)
									{
										core = jNothing;
										unlockedColor = jLocked.category;
									}
								}
								else
								{
									bool flag26 = jLocked.category != Category.None && (lstPlacements.Contains(jNothing) || jLocked.category == jNothing.category);
									if (flag26)
									{
										bool lockableFree = (int)jLockble.baseState == 0;
										if (lockableFree)
										{
											core = jLockble;
											unlockedColor = jLocked.category;
										}
									}
									else
									{
										bool flag27 = jLockble.category != Category.None && (lstPlacements.Contains(jNothing) || jLockble.category == jNothing.category) && (int)jLocked.baseState == 0;
										if (flag27)
										{
											core = jLocked;
											unlockedColor = jLockble.category;
										}
									}
								}
							}
						}
					}
					bool flag28 = core == null;
					if (flag28)
					{
						idxs.RemoveAt(idxS);
					}
					else
					{
						BaseHold[] arrNghbor2 = core.CollectNeighbors();
						foreach (BaseHold current5 in arrNghbor2)
						{
							bool flag29 = current5 == null;
							if (!flag29)
							{
								bool flag30 = !lstBaseHoldSeq2.Contains(current5) && lstPlacements.Contains(current5) && (int)current5.baseState == 0 && !core.hasWall(current5);
								if (flag30)
								{
									lstBaseHoldSeq2.Remove(core);
									lstBaseHoldSeq2.AddLast(current5);
									isResolved = true;
									break;
								}
							}
						}
						bool flag31 = isResolved;
						if (flag31)
						{
							isResolved = false;
							if (unlockedColor != Category.None)
							{
								// Only placement members take unlockedColor; fixed jewels keep
								// their own colour.
								foreach (BaseHold current6 in lstBaseHoldSeq2)
								{
									bool flag32 = lstPlacements.Contains(current6);
									if (flag32)
									{
										bool flag33 = !current6.HasJewel();
										if (flag33)
										{
											current6.AddJewel(unlockedColor);
											lstLockedBaseholds.Add(current6);
										}
										else
										{
											current6.jewel.category = unlockedColor;
										}
									}
								}
								// While Query runs, the core's jewel has its backing field
								// _category set to None, not the category property used elsewhere.
								// The original value is restored whatever the result.
								bool flag34 = lstPlacements.Contains(core) && core.category != Category.None;
								if (flag34)
								{
									Category rescue = core.category;
									core.jewel._category = Category.None;
									bool flag35 = !this._judge.Query();
									if (flag35)
									{
										foreach (BaseHold current7 in lstBaseHoldSeq2)
										{
											bool flag36 = lstPlacements.Contains(current7);
											if (flag36)
											{
												lstPlacements.Remove(current7);
											}
										}
										isResolved = true;
									}
									core.jewel._category = rescue;
								}
								else
								{
									bool flag37 = !this._judge.Query();
									if (flag37)
									{
										foreach (BaseHold current8 in lstBaseHoldSeq2)
										{
											bool flag38 = lstPlacements.Contains(current8);
											if (flag38)
											{
												lstPlacements.Remove(current8);
											}
										}
										isResolved = true;
									}
								}
							}
							else
							{
								for (int dd = 0; dd < (int)this._controls.maxCategory; dd++)
								{
									foreach (BaseHold current9 in lstBaseHoldSeq2)
									{
										bool flag39 = !current9.HasJewel();
										if (flag39)
										{
											current9.AddJewel((Category)dd);
											lstLockedBaseholds.Add(current9);
										}
										else
										{
											current9.jewel.category = (Category)dd;
										}
									}
									bool flag40 = !this._judge.Query();
									if (flag40)
									{
										foreach (BaseHold current10 in lstBaseHoldSeq2)
										{
											bool flag41 = lstPlacements.Contains(current10);
											if (flag41)
											{
												lstPlacements.Remove(current10);
											}
										}
										isResolved = true;
										break;
									}
								}
							}
						}
						// As in the first attempt, jewels added during a failed attempt are
						// unloaded and the index is discarded.
						idxs.RemoveAt(idxS);
						bool flag42 = !isResolved;
						if (flag42)
						{
							foreach (BaseHold current11 in lstLockedBaseholds)
							{
								current11.UnloadJewel();
							}
						}
						lstLockedBaseholds.Clear();
					}
				}
			}
			idxs.Clear();
		}
		// lstColor holds categories 0 to maxCategory-1 and is reshuffled for each placement.
		List<Category> lstColor = new List<Category>();
		for (int num = 0; num < (int)this._controls.maxCategory; num++)
		{
			lstColor.Add((Category)num);
		}
		foreach (BaseHold current12 in lstPlacements)
		{
			// Fisher–Yates shuffle: Random.Range(num2, Count) picks an index from num2 to Count-1,
			// giving every order of colours the same chance.
			for (int num2 = 0; num2 < lstColor.Count; num2++)
			{
				int j3 = UnityEngine.Random.Range(num2, lstColor.Count);
				Category category = lstColor[num2];
				lstColor[num2] = lstColor[j3];
				lstColor[j3] = category;
			}
			for (int k3 = 0; k3 < lstColor.Count; k3++)
			{
				bool flag43 = !current12.HasJewel();
				if (flag43)
				{
					current12.AddRandomJewel(false);
				}
				// The first shuffled colour for which HasMatch is false is kept. If every colour
				// gives a match, the jewel keeps the category it already had.
				bool flag44 = !this.HasMatch(current12.jewel, lstColor[k3]);
				if (flag44)
				{
					current12.jewel.category = lstColor[k3];
					break;
				}
			}
		}
	}

	/// <summary>
	/// Calls InitBaseHoldState on every hold. Nothing happens if the grid has not been built.
	/// </summary>
	public void InitBaseHoldState()
	{
		bool flag2 = this._baseholds == null;
		if (!flag2)
		{
			for (int i = 0; i < this._baseholds.Length; i++)
			{
				for (int j = 0; j < this._baseholds[i].Length; j++)
				{
					this._baseholds[i][j].InitBaseHoldState();
				}
			}
		}
	}

	/// <summary>
	/// Calls UpdateBaseHoldInfo on every hold. Nothing happens if the grid has not been built.
	/// </summary>
	public void UpdateBaseHoldInfo()
	{
		bool flag2 = this._baseholds == null;
		if (!flag2)
		{
			for (int i = 0; i < this._baseholds.Length; i++)
			{
				for (int j = 0; j < this._baseholds[i].Length; j++)
				{
					this._baseholds[i][j].UpdateBaseHoldInfo();
				}
			}
		}
	}

	/// <summary>
	/// Nothing is built while _boundary is null. A non-empty _boundary is cleared through
	/// RemoveBoundary before every hold rebuilds its own boundary, and _baseholds must already
	/// exist at that point.
	/// </summary>
	public void MakeBoundary()
	{
		bool flag2 = this._boundary == null;
		if (!flag2)
		{
			bool flag3 = this._boundary.Count != 0;
			if (flag3)
			{
				this.RemoveBoundary();
			}
			for (int i = 0; i < this._baseholds.Length; i++)
			{
				for (int j = 0; j < this._baseholds[i].Length; j++)
				{
					this._baseholds[i][j].MakeBoundary();
				}
			}
		}
	}
}
