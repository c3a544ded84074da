/*
 * Finds a swap to suggest as a hint, and keeps per-play counters in the nested History class.
 * FindHint scans the board in a fixed priority order and stops at the first success:
 * Hyper-equipped jewels first, then lines of four that hold a Hyper jewel, then I, L, X and T
 * shapes, then a plain line of four, and finally any three-in-a-line. Each _MatchNeighbors helper
 * swaps a jewel with one neighbour through Exchange, runs one HasMatch test and swaps back, so the
 * board is left unchanged. The tests walk runs through GetDirection and write the matched jewels
 * into the list passed in, which FindHint takes from _sequenceForHint. GetMapData and SetMapData
 * turn the baseholds into a list of records and read them back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XLua;

public partial class Stage : MonoBehaviour {

	public partial class History {
		public short yellow = 0;
		public short brown = 0;
		public short green = 0;
		public short blue = 0;
		public short white = 0;
		public short pink = 0;
		public short red = 0;

		public short stripe = 0;
		public short flower = 0;
		public short rainbow = 0;

		public short stripexstripe = 0;
		public short flowerxflower = 0;
		public short rainbowxrainbow = 0;
		public short stripexflower = 0;
		public short stripexrainbow = 0;
		public short flowerxrainbow = 0;

		public short hyperMatchingCount = 0;
		public short hyperBreakingCount = 0;
		public short coinBreakingCount = 0;

		public short equipHypercount = 0;

		public short addRandomCount = 0;
		public short addTurnCount = 0;
		public short addCoinCount = 0;

		public short addRandomBombCount = 0;
		public short addBombCount = 0;

		public short addRandomBaramCount = 0;
		public short addBaramCount = 0;

		public short addRandomChamelCount = 0;
		public short addChamelCount = 0;

		public short addRandomMisteryCount = 0;
		public short addMisteryCount = 0;

		public short jellyCount = 0;
		public short cupCakeCount = 0;

		/// <summary>
		/// Puts every counter declared in History back to zero; no other member of History lowers a
		/// counter.
		/// </summary>
		public void Init() {
			yellow = 0;
			brown = 0;
			green = 0;
			blue = 0;
			white = 0;
			pink = 0;
			red = 0;

			stripe = 0;
			flower = 0;
			rainbow = 0;

			stripexstripe = 0;
			flowerxflower = 0;
			rainbowxrainbow = 0;
			stripexflower = 0;
			stripexrainbow = 0;
			flowerxrainbow = 0;

			hyperMatchingCount = 0;
			hyperBreakingCount = 0;
			coinBreakingCount = 0;

			equipHypercount = 0;

			addRandomCount = 0;
			addTurnCount = 0;
			addCoinCount = 0;

			addRandomBombCount = 0;
			addBombCount = 0;

			addRandomBaramCount = 0;
			addBaramCount = 0;

			addRandomChamelCount = 0;
			addChamelCount = 0;

			addRandomMisteryCount = 0;
			addMisteryCount = 0;

			jellyCount = 0;
			cupCakeCount = 0;
		}

		public void AddHyperMatchingCount() {
			hyperMatchingCount++;
		}

		public void AddHyperBreakingCount() {
			hyperBreakingCount++;
		}

		public void AddEquipHyperCount() {
			equipHypercount++;
		}

		/// <summary>
		/// Matched plus equipped hyper counts minus broken ones; for example 3 matched, 1 equipped
		/// and 2 broken give 2, and more breaks than the other two together give a negative result.
		/// </summary>
		public int GetHyperSummation() {
			return hyperMatchingCount + equipHypercount - hyperBreakingCount;
		}

		public void AddRandomCount() {
			addRandomCount++;
		}

		public void AddTurnCount() {
			addTurnCount++;
		}

		public void AddCoinCount() {
			addCoinCount++;
		}

		/// <summary>
		/// Percentage of addTurnCount over addRandomCount using integer division, so 3 over 8 gives
		/// 300 / 8 = 37; a zero addRandomCount returns 0 instead of dividing by zero.
		/// </summary>
		public int GetTurnRatio() {
			return addRandomCount > 0 ? addTurnCount * 100 / addRandomCount : 0;
		}
	}

	//!!! these must be public for lua, otherwise hotfix is disade
	public static bool FirstIn = true;
	/// <summary>
	/// Static, so like FirstIn this is one value shared by every Stage instance rather than one per
	/// stage.
	/// </summary>
	public static bool FirstShowFreeItem = true;

	[SerializeField]
	static TurnEndState _turnEndProcess = TurnEndState.NONE;

	/// <summary>
	/// Each pass scans every map cell that holds a movable jewel, and an earlier pass always wins
	/// over a later one. direction is written on every trial swap, so after a false return it holds
	/// whatever the last trial wrote.
	/// </summary>
	public bool FindHint(out List<Jewel> hint, ref LPDirection direction) {
		// hint is the shared _sequenceForHint list itself, so its contents change on the next
		// FindHint call.
		hint = _sequenceForHint;
		hint.Clear();

		for (int i = 0; i < baseholds.Length; i++) {
			for (int j = 0; j < baseholds[i].Length; j++) {
				if (!baseholds[i][j].isMap)
					continue;

				Jewel jewel = baseholds[i][j].jewel;
				if (jewel == null || jewel.IsMovable == false)
					continue;

				// This first pass looks only at jewels equipped as Hyper and uses the plain
				// neighbour test, which also accepts a hyper pair or an I-hyper pairing without a
				// swap.
				if (jewel.equipment != Equipment.Hyper) continue;
				if (_MatchNeighborsForHint(hint, jewel, ref direction)) {
					return hint.Count > 0;
				}
			}
		}

		for (int i = 0; i < baseholds.Length; i++) {
			for (int j = 0; j < baseholds[i].Length; j++) {
				if (!baseholds[i][j].isMap)
					continue;

				Jewel jewel = baseholds[i][j].jewel;
				if (jewel == null || jewel.IsMovable == false)
					continue;

				if (_MatchNeighborsForNormalWithHyperHint(hint, jewel, ref direction)) {
					return hint.Count > 0;
				}
			}
		}

		//I hyper
		for (int i = 0; i < baseholds.Length; i++) {
			for (int j = 0; j < baseholds[i].Length; j++) {
				if (!baseholds[i][j].isMap)
					continue;

				Jewel jewel = baseholds[i][j].jewel;
				if (jewel == null || jewel.IsMovable == false)
					continue;

				// The shape passes run in the order I, L, X, T, then a plain line of four
				// (HyperCategory.Normal), and each one is a full board scan of its own.
				if (_MatchNeighborsForHyperHint(hint, jewel, ref direction, HyperCategory.I)) {
					return hint.Count > 0;
				}
			}
		}

		// L hyper
		for (int i = 0; i < baseholds.Length; i++) {
			for (int j = 0; j < baseholds[i].Length; j++) {
				if (!baseholds[i][j].isMap)
					continue;

				Jewel jewel = baseholds[i][j].jewel;
				if (jewel == null || jewel.IsMovable == false)
					continue;

				if (_MatchNeighborsForHyperHint(hint, jewel, ref direction, HyperCategory.L)) {
					return hint.Count > 0;
				}
			}
		}

		// X hyper 
		for (int i = 0; i < baseholds.Length; i++) {
			for (int j = 0; j < baseholds[i].Length; j++) {
				if (!baseholds[i][j].isMap)
					continue;

				Jewel jewel = baseholds[i][j].jewel;
				if (jewel == null || jewel.IsMovable == false)
					continue;

				if (_MatchNeighborsForHyperHint(hint, jewel, ref direction, HyperCategory.X)) {
					return hint.Count > 0;
				}
			}
		}

		// T hyper
		for (int i = 0; i < baseholds.Length; i++) {
			for (int j = 0; j < baseholds[i].Length; j++) {
				if (!baseholds[i][j].isMap)
					continue;

				Jewel jewel = baseholds[i][j].jewel;
				if (jewel == null || jewel.IsMovable == false)
					continue;

				if (_MatchNeighborsForHyperHint(hint, jewel, ref direction, HyperCategory.T)) {
					return hint.Count > 0;
				}
			}
		}

		// 4
		for (int i = 0; i < baseholds.Length; i++) {
			for (int j = 0; j < baseholds[i].Length; j++) {
				if (!baseholds[i][j].isMap)
					continue;

				Jewel jewel = baseholds[i][j].jewel;
				if (jewel == null || jewel.IsMovable == false)
					continue;

				if (_MatchNeighborsForHyperHint(hint, jewel, ref direction, HyperCategory.Normal)) {
					return hint.Count > 0;
				}
			}
		}

		// finnew
		if (controls.turn % 2 != 0) {
			// Last pass, for an ordinary match. Odd turns scan rows from index 0 upward and even
			// turns scan from the last row down, so turn 3 and turn 4 can point to different moves
			// on the same board.
			for (int i = 0; i < baseholds.Length; i++) {
				for (int j = 0; j < baseholds[i].Length; j++) {
					if (!baseholds[i][j].isMap)
						continue;

					Jewel jewel = baseholds[i][j].jewel;
					if (jewel == null || jewel.IsMovable == false)
						continue;

					if (_MatchNeighborsForHint(hint, jewel, ref direction)) {
						return hint.Count > 0;
					}
				}
			}
		} else {
			for (int i = baseholds.Length - 1; i > -1; i--) {
				for (int j = 0; j < baseholds[i].Length; j++) {
					if (!baseholds[i][j].isMap)
						continue;

					Jewel jewel = baseholds[i][j].jewel;
					if (jewel == null || jewel.IsMovable == false)
						continue;

					if (_MatchNeighborsForHint(hint, jewel, ref direction)) {
						return hint.Count > 0;
					}
				}
			}
		}

		return hint.Count > 0;
	}

	bool _MatchNeighborsForNormalWithHyperHint(List<Jewel> hint, Jewel j,
		ref LPDirection dir) {
		Jewel[] neighbors = j.CollectNeighbors();
		foreach (Jewel n in neighbors) {
			if (n == null || n.IsMovable == false) continue;

			// Only two ordinary jewels with different categories, and a j whose category is not
			// None, are tried; swapping equal categories would change nothing.
			if (j.IsHyper || n.IsHyper || j.category == Category.None || j.category == n.category) continue;
			if (j.basehold != null && n.basehold != null && j.basehold.hasWall(n.basehold)) continue;

			if (n.IsHyper && n.basehold.IsContainBlockPak()) {
				continue;
			}

			// Exchange is undone on both branches below, so the board is left as it was whatever
			// the outcome.
			j.Exchange(n);
			dir = n.GetNeighborDir(j);
			if (this.HasMatchCanMoveHyper(j, hint)) {
				j.Exchange(n);
				// A line of four is not enough here: it counts only if one of its jewels carries
				// Hyper equipment; otherwise the next neighbour is tried.
				for (int i = 0; i < hint.Count; i++) {
					if (hint[i].equipment == Equipment.Hyper) {
						return true;
					}
				}
			} else {
				j.Exchange(n);
			}
		}
		return false;
	}

	/// <summary>
	/// Tries each neighbour swap of j and checks the pattern chosen by catgory; the default Normal
	/// case tests for a line of four.
	/// </summary>
	bool _MatchNeighborsForHyperHint(List<Jewel> hint, Jewel j,
		ref LPDirection dir,
		HyperCategory catgory = HyperCategory.Normal) {
		Jewel[] neighbors = j.CollectNeighbors();
		foreach (Jewel n in neighbors) {
			if (n == null || n.IsMovable == false) continue;

			if (j.IsHyper || n.IsHyper || j.category == Category.None || j.category == n.category) continue;
			if (j.basehold != null && n.basehold != null && j.basehold.hasWall(n.basehold)) continue;

			j.Exchange(n);
			dir = n.GetNeighborDir(j);

			if (catgory == HyperCategory.I) {
				if (this.HasMatchHyperI(j, hint)) {
					j.Exchange(n);
					return true;
				} else {
					j.Exchange(n);
				}
			} else if (catgory == HyperCategory.L) {
				if (this.HasMatchHyperL(j, hint)) {
					j.Exchange(n);
					if (hint.Contains(j) == false) {
						hint.Add(j);
					}
					return true;
				} else {
					j.Exchange(n);
				}
			} else if (catgory == HyperCategory.X) {
				if (this.HasMatchHyperX(j, hint)) {
					j.Exchange(n);
					if (hint.Contains(j) == false) {
						hint.Add(j);
					}
					return true;
				} else {
					j.Exchange(n);
				}
			} else if (catgory == HyperCategory.T) {
				if (this.HasMatchHyperT(j, hint)) {
					j.Exchange(n);
					if (hint.Contains(j) == false) {
						hint.Add(j);
					}
					return true;
				} else {
					j.Exchange(n);
				}
			} else {
				if (this.HasMatchHyperFour(j, hint)) {
					j.Exchange(n);
					return true;
				} else {
					j.Exchange(n);
				}
			}
		}
		return false;
	}

	bool _MatchNeighborsForHint(List<Jewel> hint, Jewel j, ref LPDirection dir) {
		Jewel[] neighbors = j.CollectNeighbors();
		foreach (Jewel n in neighbors) {
			if (n == null || n.IsMovable == false) continue;
			if (j.category == n.category) continue;
			if (j.basehold != null && n.basehold != null && j.basehold.hasWall(n.basehold)) continue;

			// An I-type hyper next to any jewel that has a category is a valid move with no swap
			// tested, so the pair goes straight into the hint.
			if ((j.hyperCategory == HyperCategory.I && n.category != Category.None) ||
				(n.hyperCategory == HyperCategory.I && j.category != Category.None)) {
				hint.Add(j);
				hint.Add(n);
				return true;
			}

			if (j.IsHyper && n.IsHyper) {
				hint.Add(j);
				hint.Add(n);
				return true;
			}

			if (j.category == Category.None) continue;

			j.Exchange(n);
			dir = n.GetNeighborDir(j);
			if (this.HasMatch(j, hint)) {
				j.Exchange(n);
				return true;
			} else {
				j.Exchange(n);
			}
		}
		return false;
	}

	/// <summary>
	/// Looks for a run of five through j along one of three axes, walking each axis forward and
	/// then in the opposite direction. The list is cleared for each axis, and again before a false
	/// return.
	/// </summary>
	public bool HasMatchHyperI(Jewel j, List<Jewel> sequence) {
		for (int d = 0; d <= 2; d++) {
			sequence.Clear();
			LPDirection forward = (LPDirection)d;
			Jewel n = j.GetDirection(forward);
			while (n != null && n.category == j.category) {
				sequence.Add(n);
				n = n.GetDirection(forward);
			}

			LPDirection backward = LPDirection.None;
			switch (forward) {
				case LPDirection.North:
					backward = LPDirection.South;
					break;
				case LPDirection.NorthEast:
					backward = LPDirection.SouthWest;
					break;
				case LPDirection.NorthWest:
					backward = LPDirection.SouthEast;
					break;
			}

			n = j.GetDirection(backward);
			while (n != null && n.category == j.category) {
				sequence.Add(n);
				n = n.GetDirection(backward);
			}

			sequence.Add(j);
			// Example: two same-category jewels on each side plus j give 2 + 2 + 1 = 5, which is
			// enough; four in total is not.
			int needCount = 5;
			if (sequence.Count >= needCount) {
				return true;
			}
		}
		sequence.Clear();
		return false;
	}

	/// <summary>
	/// True only when all four diagonal neighbours exist and share j's category. j itself is not
	/// put in the list, and a missing diagonal ends the test at once.
	/// </summary>
	public bool HasMatchHyperX(Jewel j, List<Jewel> sequence) {
		sequence.Clear();
		int matchCount = 0;

		Jewel northEast = j.GetDirection(LPDirection.NorthEast);
		if (northEast == null) return false;
		if (northEast.category == j.category) {
			sequence.Add(northEast);
			matchCount++;
		}

		Jewel northWest = j.GetDirection(LPDirection.NorthWest);
		if (northWest == null) return false;
		if (northWest.category == j.category) {
			sequence.Add(northWest);
			matchCount++;
		}

		Jewel southEast = j.GetDirection(LPDirection.SouthEast);
		if (southEast == null) return false;
		if (southEast.category == j.category) {
			sequence.Add(southEast);
			matchCount++;
		}

		Jewel southWest = j.GetDirection(LPDirection.SouthWest);
		if (southWest == null) return false;
		if (southWest.category == j.category) {
			sequence.Add(southWest);
			matchCount++;
		}

		return matchCount >= 4;
	}

	/// <summary>
	/// Goes on only if exactly two of j's six neighbours share its category; one, three or more
	/// such neighbours return false straight away.
	/// </summary>
	public bool HasMatchHyperL(Jewel j, List<Jewel> sequence) {
		sequence.Clear();
		for (int d = 0; d <= 5; d++) {
			Jewel n = j.GetDirection((LPDirection)d);
			if (n != null && n.category == j.category) {
				sequence.Add(n);
			}
		}

		if (sequence.Count != 2) return false;

		int armCount = 0;

		// Each arm goes on in the direction from j to that neighbour, so the arm grows straight
		// out away from j.
		LPDirection firstDir = j.GetNeighborDir(sequence[0]);
		Jewel first = sequence[0].GetDirection(firstDir);
		if (first != null && first.category == j.category) {
			while (first != null && first.category == j.category) {
				sequence.Add(first);
				first = first.GetDirection(firstDir);
			}
			armCount++;
		}

		LPDirection secondDir = j.GetNeighborDir(sequence[1]);
		Jewel second = sequence[1].GetDirection(secondDir);
		if (second != null && second.category == j.category) {
			while (second != null && second.category == j.category) {
				sequence.Add(second);
				second = second.GetDirection(secondDir);
			}
			armCount++;
		}

		// Both arms need at least one more matching jewel beyond the neighbour. For example,
		// neighbours at North and NorthEast, each with one more matching jewel further out, give
		// two arms and true, with four jewels listed.
		return armCount >= 2;
	}

	/// <summary>
	/// For each of six directions, a same-category jewel on that side and on the opposite side
	/// forms a bar through j. A stem of two or more matching jewels in any other direction then
	/// completes the T.
	/// </summary>
	public bool HasMatchHyperT(Jewel j, List<Jewel> sequence) {
		for (int d = 0; d <= 5; d++) {
			sequence.Clear();
			LPDirection forward = (LPDirection)d;
			Jewel front = j.GetDirection(forward);

			LPDirection backward = LPDirection.None;
			switch (forward) {
				case LPDirection.North:
					backward = LPDirection.South;
					break;
				case LPDirection.NorthEast:
					backward = LPDirection.SouthWest;
					break;
				case LPDirection.NorthWest:
					backward = LPDirection.SouthEast;
					break;
				case LPDirection.South:
					backward = LPDirection.North;
					break;
				case LPDirection.SouthEast:
					backward = LPDirection.NorthWest;
					break;
				case LPDirection.SouthWest:
					backward = LPDirection.NorthEast;
					break;
			}

			Jewel back = j.GetDirection(backward);
			if (front == null || front.category != j.category || back == null || back.category != j.category)
				continue;

			sequence.Add(front);
			sequence.Add(back);

			for (int s = 0; s <= 5; s++) {
				// Skips the bar's own two directions so the stem cannot reuse the bar; jewels from
				// a stem shorter than two stay in the list while the next stem is tried.
				if (s == d || s == (int)backward) continue;

				int stemCount = 0;
				Jewel n = j.GetDirection((LPDirection)s);
				while (n != null && n.category == j.category) {
					sequence.Add(n);
					n = n.GetDirection((LPDirection)s);
					stemCount++;
				}
				if (stemCount >= 2) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Works like HasMatchHyperFour, except that a Hyper jewel whose basehold reports
	/// IsContainBlockPak anywhere in a run rejects that whole axis.
	/// </summary>
	public bool HasMatchCanMoveHyper(Jewel j, List<Jewel> sequence) {
		for (int d = 0; d <= 2; d++) {
			sequence.Clear();
			LPDirection forward = (LPDirection)d;
			Jewel n = j.GetDirection(forward);
			// A blocked Hyper right next to j rejects the axis even when its category differs from
			// j's, which the run loop below would not catch.
			if (n != null && n.IsHyper && n.basehold.IsContainBlockPak()) continue;

			bool blocked = false;
			while (n != null && n.category == j.category) {
				if (n.IsHyper && n.basehold.IsContainBlockPak()) {
					blocked = true;
					break;
				}
				sequence.Add(n);
				n = n.GetDirection(forward);
			}
			if (blocked) continue;

			LPDirection backward = LPDirection.None;
			switch (forward) {
				case LPDirection.North:
					backward = LPDirection.South;
					break;
				case LPDirection.NorthEast:
					backward = LPDirection.SouthWest;
					break;
				case LPDirection.NorthWest:
					backward = LPDirection.SouthEast;
					break;
			}

			n = j.GetDirection(backward);
			if (n != null && n.IsHyper && n.basehold.IsContainBlockPak()) continue;

			while (n != null && n.category == j.category) {
				if (n.IsHyper && n.basehold.IsContainBlockPak()) {
					blocked = true;
					break;
				}
				sequence.Add(n);
				n = n.GetDirection(backward);
			}
			if (blocked) continue;

			sequence.Add(j);
			// Example: one matching jewel forward, two backward and j give 4, which is enough; any
			// blocked hyper in either run throws that axis away.
			int needCount = 4;
			if (sequence.Count >= needCount) {
				return true;
			}
		}
		sequence.Clear();
		return false;
	}

	public bool HasMatchHyperFour(Jewel j, List<Jewel> sequence) {
		for (int d = 0; d <= 2; d++) {
			sequence.Clear();
			LPDirection forward = (LPDirection)d;
			Jewel n = j.GetDirection(forward);
			while (n != null && n.category == j.category) {
				sequence.Add(n);
				n = n.GetDirection(forward);
			}

			LPDirection backward = LPDirection.None;
			switch (forward) {
				case LPDirection.North:
					backward = LPDirection.South;
					break;
				case LPDirection.NorthEast:
					backward = LPDirection.SouthWest;
					break;
				case LPDirection.NorthWest:
					backward = LPDirection.SouthEast;
					break;
			}

			n = j.GetDirection(backward);
			while (n != null && n.category == j.category) {
				sequence.Add(n);
				n = n.GetDirection(backward);
			}

			sequence.Add(j);
			int needCount = 4;
			if (sequence.Count >= needCount) {
				return true;
			}
		}
		sequence.Clear();
		return false;
	}

	public bool HasMatch(Jewel j, List<Jewel> sequence) {
		for (int d = 0; d <= 2; d++) {
			sequence.Clear();
			LPDirection forward = (LPDirection)d;
			Jewel n = j.GetDirection(forward);
			while (n != null && n.category == j.category) {
				sequence.Add(n);
				n = n.GetDirection(forward);
			}

			LPDirection backward = LPDirection.None;
			switch (forward) {
				case LPDirection.North:
					backward = LPDirection.South;
					break;
				case LPDirection.NorthEast:
					backward = LPDirection.SouthWest;
					break;
				case LPDirection.NorthWest:
					backward = LPDirection.SouthEast;
					break;
			}

			n = j.GetDirection(backward);
			while (n != null && n.category == j.category) {
				sequence.Add(n);
				n = n.GetDirection(backward);
			}

			sequence.Add(j);
			// Example: one match on each side of j gives 1 + 1 + 1 = 3 and succeeds; two matches
			// on one side alone also give 3.
			if (sequence.Count >= 3) {
				return true;
			}
		}
		sequence.Clear();
		return false;
	}

	/// <summary>
	/// Asks whether a jewel of the given category placed where j is would complete a run of three.
	/// j's own category is never compared, and each call makes a new list.
	/// </summary>
	public bool HasMatch(Jewel j, Category category) {
		if (j == null || category == Category.None) return false;

		List<Jewel> sequence = new List<Jewel>();
		for (int d = 0; d <= 2; d++) {
			sequence.Clear();
			LPDirection forward = (LPDirection)d;
			Jewel n = j.GetDirection(forward);
			while (n != null && n.category == category) {
				sequence.Add(n);
				n = n.GetDirection(forward);
			}

			LPDirection backward = LPDirection.None;
			switch (forward) {
				case LPDirection.North:
					backward = LPDirection.South;
					break;
				case LPDirection.NorthEast:
					backward = LPDirection.SouthWest;
					break;
				case LPDirection.NorthWest:
					backward = LPDirection.SouthEast;
					break;
			}

			n = j.GetDirection(backward);
			while (n != null && n.category == category) {
				sequence.Add(n);
				n = n.GetDirection(backward);
			}

			sequence.Add(j);
			if (sequence.Count >= 3) {
				return true;
			}
		}
		sequence.Clear();
		return false;
	}

	public bool HasMatch(Jewel j, BaseHoldSequence bs, Category category) {
		if (j == null || category == Category.None) return false;

		List<Jewel> sequence = new List<Jewel>();
		for (int d = 0; d <= 2; d++) {
			sequence.Clear();
			LPDirection forward = (LPDirection)d;
			Jewel n = j.GetDirection(forward);
			// Baseholds in bs count as matches whatever their jewel's category, so they act as
			// wildcards in the run.
			while (n != null && (n.category == category || bs.Contains(n.basehold))) {
				sequence.Add(n);
				n = n.GetDirection(forward);
			}

			LPDirection backward = LPDirection.None;
			switch (forward) {
				case LPDirection.North:
					backward = LPDirection.South;
					break;
				case LPDirection.NorthEast:
					backward = LPDirection.SouthWest;
					break;
				case LPDirection.NorthWest:
					backward = LPDirection.SouthEast;
					break;
			}

			n = j.GetDirection(backward);
			while (n != null && (n.category == category || bs.Contains(n.basehold))) {
				sequence.Add(n);
				n = n.GetDirection(backward);
			}

			sequence.Add(j);
			if (sequence.Count >= 3) {
				return true;
			}
		}
		sequence.Clear();
		return false;
	}

	/// <summary>
	/// Works on baseholds rather than jewels and checks each of the six directions from b on its
	/// own; b itself is not counted and there is no backward walk.
	/// </summary>
	public bool HasMatch(BaseHold b, BaseHoldSequence bs, List<BaseHold> list, Category category) {
		if (b == null || category == Category.None) return false;

		List<BaseHold> sequence = new List<BaseHold>();
		for (int d = 0; d < 6; d++) {
			BaseHold n = b.GetDirection((LPDirection)d);
			if (n == null) continue;

			sequence.Clear();
			// A hold matches if it has the category and is not already in list, or if it is in bs,
			// in which case neither test applies.
			while (n != null && ((n.category == category && !list.Contains(n)) || bs.Contains(n))) {
				sequence.Add(n);
				n = n.GetDirection((LPDirection)d);
			}
			// Example: three qualifying holds in a row north of b succeed, but two to the north
			// and two to the south do not, since directions are never combined.
			if (sequence.Count >= 3) {
				return true;
			}
		}
		sequence.Clear();
		return false;
	}

	public float distributeTime { get { return _distributeTime; } }

	/// <summary>
	/// Collects the Write result of every basehold, row by row, and leaves out holds whose Write
	/// returns null.
	/// </summary>
	public List<object> GetMapData() {
		List<object> baseData = new List<object>();
		foreach (BaseHold[] holds in _baseholds) {
			foreach (BaseHold b in holds) {
				object hold = b.Write();
				if (hold != null) baseData.Add(hold);
			}
		}
		return baseData;
	}

	/// <summary>
	/// Each record must be a Dictionary&lt;string, object&gt; whose x and y are boxed long values,
	/// as the casts below require.
	/// </summary>
	public void SetMapData(List<object> bases) {
		for (int i = 0; i < bases.Count; i++) {
			var hold = (Dictionary<string, object>)bases[i];
			// The value is unboxed to long first and then narrowed to int; casting a boxed long
			// straight to int would throw InvalidCastException.
			int x = (int)(long)hold["x"];
			int y = (int)(long)hold["y"];
			// A record with x of 9 or more, or y of MAX_BASE_HEIDHT or more, is logged and skipped
			// rather than read.
			if (x < 9 && y < MAX_BASE_HEIDHT) {
				_baseholds[x][y].Read(hold);
			} else {
				Logger.LogError("error basehold init");
			}
		}
	}

	public void OneTimeDistribute() {
	}

}
