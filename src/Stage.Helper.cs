/*
 * Nested helpers of Stage that find matches on the board and handle the events run at the end of a
 * turn. Judge scans each column and both diagonal directions for runs of three or more jewels of
 * the same category. It merges runs that share a jewel, and Apply scores those runs, keeps any
 * hyper jewel they produce and bangs the rest. Judge also collects three-cell base-hold windows,
 * which RefreshBlock uses to rebuild a playable board: it analyses the refreshable jewels, picks a
 * window and a category it can build there, swaps jewels to build it, shuffles the others,
 * animates, and then calls its success or failure callback. GameOver, LaunchClear and CheckClear
 * are stage events that remove themselves and then request a result, offer a continue, or hand
 * control back to the player.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class Stage
{
	public partial class Judge
	{
		/// <summary>
		/// Runs found by the last Query, filled by SaveSequence; a run that overlaps an earlier one
		/// is merged into it rather than listed again.
		/// </summary>
		public List<Sequence> setOfSequences { get { return _setOfSequences; } }

		public List<BaseHoldSequence> setOfBaseHoldSequences { get { return _setOfBaseHoldSequences; } }

		public HashSet<Jewel> bangs { get { return _bangs; } }

		/// <summary>
		/// Starts in AvailableTest mode, so ordinary queries skip jewels whose available flag is
		/// false.
		/// </summary>
		public Judge(Stage s)
		{
			_setOfSequences = new List<Sequence>();
			_setOfBaseHoldSequences = new List<BaseHoldSequence>();
			_bangs = new HashSet<Jewel>();
			acceptable = AvailableTest;

			stage = s;
		}

		/// <summary>
		/// Swaps in AvailablePass so jewels count whatever their available flag is, then restores
		/// the normal test.
		/// </summary>
		public bool SimulateQuery(out HashSet<Jewel> bangs)
		{
			acceptable = AvailablePass;
			bool b = Query(out bangs);
			acceptable = AvailableTest;
			return b;
		}

		/// <summary>
		/// The out parameter is the shared _bangs set itself, so the caller's set is cleared by the
		/// next query. Vertical runs are saved before diagonal ones, so a diagonal run that crosses
		/// a vertical run merges into the vertical sequence.
		/// </summary>
		public bool Query(out HashSet<Jewel> bangs)
		{
			_bangs.Clear();
			_setOfSequences.Clear();
			bangs = _bangs;

			CheckVertical();
			CheckDiagonal();

			return _bangs.Count > 0;
		}
		public bool Query()
		{
			_bangs.Clear();
			_setOfSequences.Clear();

			CheckVertical();
			CheckDiagonal();

			return _bangs.Count > 0;
		}

		/// <summary>
		/// Must follow a Query. MakeHyper can return a jewel that stays on the board as a hyper
		/// piece, so that jewel is dropped from bangs before every remaining jewel bangs with the
		/// trigger.
		/// </summary>
		public void Apply(Category trigger)
		{
			Jewel hJewel;

			Scoreboard.instance.Match();

			foreach (Sequence seq in setOfSequences)
			{
				hJewel = seq.MakeHyper();
				if (hJewel)
					bangs.Remove(hJewel);

				Scoreboard.instance.Record(seq);
			}

			foreach (Jewel jewel in bangs)
				jewel.basehold.Bang(trigger, false, false);
		}

		/// <summary>
		/// SouthEast scans start from each row of column 0 and from the top row at columns 2, 4, 6
		/// and 8. SouthWest scans start from each row of column 8 and from the top row at columns
		/// 0, 2, 4 and 6. (0,9) and (8,9) are skipped on the top row because the row loops already
		/// start there.
		/// </summary>
		private void CheckDiagonal()
		{
			for (int y = 9; y >= 0; --y)
				Accumulate(0, y, LPDirection.SouthEast);
			for (int x = 2; x < 9; x += 2)
				Accumulate(x, 9, LPDirection.SouthEast);

			for (int y = 9; y >= 0; --y)
				Accumulate(8, y, LPDirection.SouthWest);
			for (int x = 0; x < 8; x += 2)
				Accumulate(x, 9, LPDirection.SouthWest);
		}
		/// <summary>
		/// One South scan per column, each starting from y = 10.
		/// </summary>
		private void CheckVertical()
		{
			for (int x = 0; x < stage.baseholds.Length; ++x)
				Accumulate(x, 10, LPDirection.South);
		}

		/// <summary>
		/// Used only during SimulateQuery; None and Random never match in either mode.
		/// </summary>
		private bool AvailablePass(Jewel j)
		{
			return j != null && j.category != Category.None && j.category != Category.Random;
		}
		private bool AvailableTest(Jewel j)
		{
			return (j != null && j.available && j.category != Category.None && j.category != Category.Random);
		}

		/// <summary>
		/// Walks from (x,y) in dir, growing a run of acceptable jewels of one category. An
		/// unacceptable start cell leaves the run empty and advances, so the next cell becomes the
		/// start. Example along a column of A A B B B: the two A's are discarded when B breaks the
		/// run, B is re-examined as a new start, and B B B is saved by the final call after the
		/// walk leaves the board.
		/// </summary>
		private void Accumulate(int x, int y, LPDirection dir)
		{
			Sequence sequence = null;
			Jewel.Offset offset = new Jewel.Offset { x = x, y = y };

			while (offset.isValid)
			{
				if (sequence == null)
					sequence = new Sequence();

				if (sequence.Count == 0)
				{
					Jewel cur = offset;
					if (acceptable(cur))
						sequence.AddLast(cur);
					offset = offset.GetDirection(dir);
				}
				else
				{
					Jewel last = sequence.Last.Value;
					Jewel cur = offset;

					if (cur && acceptable(cur) && last.category == cur.category)
					{
						sequence.AddLast(cur);
						offset = offset.GetDirection(dir);
					}
					else
					{
						// SaveSequence either nulls the run or empties it, and continue re-reads
						// the same cell without advancing, so the breaking jewel starts the next
						// run.
						SaveSequence(ref sequence);
						continue;
					}
				}
			}

			if (sequence != null)
				SaveSequence(ref sequence);
		}
		/// <summary>
		/// Runs shorter than 3 are emptied for reuse. An unmerged run of 5 or more becomes
		/// HyperCategory.I. A jewel that is already in _bangs belongs to a saved run, so the new
		/// run is merged into that run at the shared jewel instead of being added. Example: a
		/// vertical 3 and a diagonal 3 sharing one jewel end up as one merged sequence.
		/// </summary>
		private void SaveSequence(ref Sequence sequence)
		{
			if (sequence.Count < 3)
			{
				sequence.Clear();
				return;
			}

			Sequence overlapped = null;

			if (!sequence.merged && sequence.Count > 4)
				sequence.category = HyperCategory.I;

			foreach (Jewel j in sequence)
			{
				if (!_bangs.Add(j))
				{
					overlapped = _setOfSequences.Find((Sequence seq) => { return seq.Contains(j); });

					if (overlapped != null)
					{
						if ((!overlapped.merged && overlapped.Count > 4) || sequence.category == HyperCategory.I)
						{
							overlapped.category = HyperCategory.I;
						}
						overlapped.Merge(j, sequence);
					}
				}
			}

			if (overlapped == null)
				_setOfSequences.Add(sequence);

			sequence = null;
		}

		/// <summary>
		/// With ignoreJewel true, empty cells count as long as they are matchable.
		/// </summary>
		public bool QueryForBaseHoldSequence(bool ignoreJewel = false)
		{
			_setOfBaseHoldSequences.Clear();
			CheckBaseHoldSequence(ignoreJewel);

			return _setOfBaseHoldSequences.Count > 0;
		}

		/// <summary>
		/// Every cell in columns 0 to 8 below MAX_BASE_HEIDHT starts a scan in all three
		/// directions, so windows overlap and the same window can appear more than once.
		/// </summary>
		private void CheckBaseHoldSequence(bool ignoreJewel)
		{
			for (int x = 0; x < 9; x++)
			{
				for (int y = 0; y < MAX_BASE_HEIDHT; y++)
				{
					AccumulateBaseHold(x, y, LPDirection.SouthEast, ignoreJewel);
					AccumulateBaseHold(x, y, LPDirection.SouthWest, ignoreJewel);
					AccumulateBaseHold(x, y, LPDirection.South, ignoreJewel);
				}
			}
		}
		/// <summary>
		/// Unlike Accumulate, categories are not compared and at most 3 holds are taken. Leading
		/// unmatchable cells are skipped. After that, the first gap or a fourth cell ends the walk,
		/// so a start of matchable, gap keeps only one hold and is discarded.
		/// </summary>
		private void AccumulateBaseHold(int x, int y, LPDirection dir, bool ignoreJewel)
		{
			BaseHoldSequence sequence = null;
			BaseHold cur = stage.GetBaseHold(x, y);

			while (cur && cur.isValid)
			{
				if (sequence == null)
					sequence = new BaseHoldSequence();

				if (sequence.Count == 0)	//시작
				{
					if (cur.jewel || ignoreJewel)
					{
						if (cur.isMatchable)
						{
							sequence.AddLast(cur);
						}
					}
					cur = cur.GetDirection(dir);
				}

				else
				{
					BaseHold last = sequence.Last.Value;

					if ((cur.jewel || ignoreJewel) && cur.isMatchable && sequence.Count < 3)
					{
						sequence.AddLast(cur);
						cur = cur.GetDirection(dir);
					}
					else
					{
						SaveBaseHoldSequence(ref sequence);
						break;
					}
				}
			}

			if (sequence != null)
				SaveBaseHoldSequence(ref sequence);
		}
		/// <summary>
		/// Because AccumulateBaseHold stops at 3, a kept window always holds exactly 3 base holds.
		/// </summary>
		private void SaveBaseHoldSequence(ref BaseHoldSequence sequence)
		{
			if (sequence.Count < 3)
			{
				sequence.Clear();
				return;
			}

			_setOfBaseHoldSequences.Add(sequence);
			sequence = null;
		}
	}

	/// <summary>
	/// Updates the info tool label only when a MapInfoTool instance exists.
	/// </summary>
	public class GameOver : IEvent
	{
		public GameOver()
		{
			if (MapInfoTool.instance)
			{
				MapInfoTool.instance.SetDescLabel("Mission Fail", string.Empty);
				MapInfoTool.instance.WritePlayInfo();
			}
		}

		/// <summary>
		/// Input stays disabled, and the failed result is requested after the event removes itself.
		/// </summary>
		public void Process(Stage s)
		{
			LPCommon.instance.CountProcessStep(1);

			s.inputEnabled = false;
			s.Remove(this);

			StageControl.instance.RequestResult(false);
		}
	}
	
	public class CheckClear : IEvent
	{
		private Stage mStage;

		public CheckClear() { }

		/// <summary>
		/// While capture animations are running, it returns before Remove, so the event stays with
		/// the stage.
		/// </summary>
		public void Process(Stage s)
		{
			mStage = s;

			if (s.capturingAnimCount > 0)
				return;
			s.Remove(this);

			if (s.cleared)
			{
				s.ProcessStageClear();
			}
			else if (!s.isFinished)
			{
				// Bomb failures start the continue offer through the named coroutine, with the
				// reward type depending on whether turns also ran out. Running out of turns alone
				// calls RequestPurchaseContinue directly.
				if (s._controls.isBombed && s._controls.turn == 0)
				{
					LPCommon.instance.StartProcessStep(LPCommon.ProcessStepCategory.CONTINUE);
					s.StartCoroutine("DelayRequestPurchaseContinue", CommonRewardType.IT_FAILMOVE_BOMB);
				}
				else if (s._controls.isBombed)
				{
					LPCommon.instance.StartProcessStep(LPCommon.ProcessStepCategory.CONTINUE);
					s.StartCoroutine("DelayRequestPurchaseContinue", CommonRewardType.IT_FAILBOMB);
				}
				else if (s._controls.turn == 0)
				{
					LPCommon.instance.StartProcessStep(LPCommon.ProcessStepCategory.CONTINUE);
					s.RequestPurchaseContinue(CommonRewardType.IT_FAILMOVE);
				}
				else
				{
					// A highlight shows for the last five turns, plus an extra effect exactly when
					// 5 remain.
					if (s._controls.turn <= 5)
					{
						GameUIControl.instance.ShowHightLight();
						if (s._controls.turn == 5)
						{
							GameUIControl.instance.ShowLastFiveEffect();
						}
					}

					// The flag is cleared first so the longer chain, HoneyCheck then CheckRefresh
					// then CheckBujang and finally EnableStage, runs once per set. Otherwise only
					// CheckRefresh runs before EnableStage.
					if (_turnStart && !s.isRefreshed)
					{
						_turnStart = false;

						s.HoneyCheck(() =>
						{
							s.CheckRefresh(() =>
							{
								s.CheckBujang(s.EnableStage);
							});
						});
					}
					else
						s.CheckRefresh(s.EnableStage);
				}
			}
		}

	}

	public partial class RefreshBlock : IEvent
	{
		/// <summary>
		/// Set in Process and later used by MakeValidSequence and the animation coroutine.
		/// </summary>
		private Stage _stage;

		//blocks of refresh
		private List<BaseHold> _list;

		//change category number information.
		private Dictionary<Category, int> _changeableDict;

		//rainbowElements
		private List<Jewel> _rainbow;

		//hyper elements
		private List<Jewel> _hyper;

		//ok이벤트
		private Action _succeeded;
		//fail이벤트
		private Action _failed;

		public RefreshBlock()
		{
			_list = new List<BaseHold>();
			_changeableDict = new Dictionary<Category, int>();

			_rainbow = new List<Jewel>();
			_hyper = new List<Jewel>();
			_list.Clear();
		}
		public RefreshBlock(Action succeeded, Action failed)
		{
			_list = new List<BaseHold>();
			_changeableDict = new Dictionary<Category, int>();

			_rainbow = new List<Jewel>();
			_hyper = new List<Jewel>();

			_succeeded = succeeded;
			_failed = failed;
		}

		private void Analysis(Stage s)
		{
			BaseHold[][] baseholds = s.baseholds;

			int[] changeableCounts = new int[7]; //주얼 개수들.

			for (int xi = 0; xi < baseholds.Length; ++xi)
			{
				for (int yi = 0; yi < baseholds[xi].Length; ++yi)
				{
					BaseHold baseHold = baseholds[xi][yi];
					Jewel jewel = baseHold.jewel;
					if (jewel && jewel.IsMatchable && baseHold.fixtureCategory == FixtureCategory.NONE)
					{
						if (jewel.isRefreshable)
						{
							_list.Add(baseHold);

							if (jewel.category != Category.None)
							{
								int count = 0;
								if (_changeableDict.TryGetValue(jewel.category, out count))
								{
									_changeableDict[jewel.category] = count + 1;
								}
								else
								{
									_changeableDict[jewel.category] = 1;
								}
							}
						}

						if (jewel.hyperCategory == HyperCategory.I)
						{
							_rainbow.Add(jewel);
						}
						else
						{
							if (jewel.hyperCategory != HyperCategory.Normal)
							{
								_hyper.Add(jewel);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Chooses the category a window could become, or None. Holds in _list are ignored because
		/// they can be swapped. Immovable holds outside it fix the category, which must be the same
		/// for all of them and not None. Movable holds outside _list are tallied per category, with
		/// ties leaning toward the fixed category, and None counts as random. Example: a fixed Red,
		/// a movable Red and one _list hold, with one Red in supply, gives 1 + 1 + 1 = 3, so Red.
		/// </summary>
		private Category GetAdjustableCategory(BaseHoldSequence sequence)
		{
			Dictionary<Category, int> dict = new Dictionary<Category, int>();
			Category board = Category.None;
			Category dominate = Category.Yellow;
			int dominateCount = 0;
			int fixedCount = 0;
			int randomCount = 0;

			foreach (BaseHold baseHold in sequence)
			{
				//하나 없다	-> x
				if (!baseHold.HasJewel()) { return Category.None; }
				//리스트에 없고, 이동 불가능이면 고정 수치 추가
				else if (!_list.Contains(baseHold) && !baseHold.isMovable)
				{
					//체크
					Category handFixed = baseHold.jewel.category;
					if (handFixed == Category.None || (board != Category.None && board != handFixed))
					{
						return Category.None;
					}

					board = baseHold.jewel.category;
					++fixedCount;
				}
			}

			//가질 수 있는 모든 수치구하기.
			foreach (BaseHold baseHold in sequence)
			{
				if (!_list.Contains(baseHold))
				{
					Category handCategory = baseHold.jewel.category;
					if (!baseHold.isMovable)
					{
						continue;
					}
					else
					{
						if (handCategory != Category.None)
						{
							if (dict.ContainsKey(handCategory))
							{
								++dict[handCategory];
							}
							else
							{
								dict[handCategory] = 1;
							}

							//기존보다 높은 값을 찾은경우
							if (dict[handCategory] > dominateCount)
							{
								dominate = handCategory;
								dominateCount = dict[handCategory];
							}
							//같은값을 찾은경우
							else if (dict[handCategory] == dominateCount)
							{
								if (board != Category.None)
								{
									if (board == handCategory)
										dominate = handCategory;
								}
							}
						}
						//스톤류인경우. 
						else
						{
							++randomCount;
						}
					}
				}
			}

			//최종 수치 연산
			bool accEqual = board != Category.None && (board != dominate);
			// These conditions reject windows that would need more than one color converted or
			// that contain too many stones.
			if (dict.Count > 2								//2개 이상의 수치가 나왔거나.
				|| fixedCount > 2							//고정블럭이 2개 이상이거나.
				|| randomCount > 1							//젬블럭을 2개 이상 보유하거나.
				|| (dict.Count > 1 && (accEqual || randomCount > 0))	//내부 포인트가 2개 이상이면서, 누적 포인트가 다르거나, 젬블럭을 보유하거나.
				|| (dict.Count > 0 && accEqual && (randomCount > 0 || dominateCount > 1)))	//누적 수치가 1개이면서, 새로 누적 수치를 한개 더만든다. 혹은, 젬블럭 한개 보유
			{
				dict.Clear();
				return Category.None;
			}

			//값을 선택하지 못한 경우, 우세값이 2개 이상
			if (fixedCount == 0)	//고정 블럭이 하나도 없다면.
			{
				if (dominateCount > 1 || (dict.Count == 1 && randomCount == 1))	//우세값이 2개 이상이거나, 혹은 우세값이 1개일때, 젬블럭을 하나가지면.
				{
					board = dominate;
				}
				else if (dict.Count == 2)
				{
					//젬블록이 보드에 있다면 보드에 컬러를 생성하도록 한다.
					foreach (Category each in dict.Keys)
					{
						int result = 0;
						if (_changeableDict.TryGetValue(each, out result))
						{
							if (result + dict[each] >= 3)
							{
								//진짜 변경
								board = each;
								dominate = each;
								dominateCount = dict[each];
							}
						}
					}
				}
			}
			dict.Clear();

			//수치들이 이동가능한 값을 가지는가?
			if (board != Category.None)
			{
				int result = 0;
				if (_changeableDict.TryGetValue(board, out result))
				{
					if (board == dominate)
					{
						if (fixedCount + dominateCount + result < 3)
						{
							return Category.None;
						}
					}
					else
					{
						if (fixedCount + result < 3)
						{
							return Category.None;
						}
					}
				}
				else
				{
					return Category.None;
				}

			}
			else
			{
				// When the window fixes nothing, a random category with at least 3 refreshable
				// jewels is picked; Random.Range excludes the upper bound.
				List<Category> candidates = new List<Category>();

				//랜덤하게 수치 선택.
				for (int i = 0; i < 7; ++i)
				{
					int mycount = 0;
					if (_changeableDict.TryGetValue((Category)i, out mycount))
					{
						if (mycount >= 3)
						{
							candidates.Add((Category)i);
						}
					}
				}
				if (candidates.Count > 0)
				{
					int index = UnityEngine.Random.Range(0, candidates.Count);
					board = candidates[index];
				}
				else
				{
					return Category.None;
				}
			}

			//해당 수치가 보드에 나오는지?
			return board;
		}

		/// <summary>
		/// Tries one substitution that swaps a window hold for an adjacent _list hold outside the
		/// window without creating a match. Only the first movable outside-_list hold of the wrong
		/// category is tried, and walls are checked there. If there is none, each _list hold in the
		/// window is tried in turn. The method returns right after editing the window, so the
		/// enumeration never resumes.
		/// </summary>
		private bool MakeValidSequence(BaseHoldSequence sequence, Category category)
		{
			BaseHoldSequence recursivesequence = new BaseHoldSequence();
			foreach (BaseHold baseHold in sequence)
			{
				recursivesequence.AddLast(baseHold);
			}

			foreach (BaseHold baseHold in sequence)
			{
				if (!_list.Contains(baseHold)
					&& baseHold.isMovable
					&& baseHold.category != category)
				{
					recursivesequence.Remove(baseHold);

					//이동 가능한 블록중 이 블록에 있는 제이얼 종류가 붙어있지않고
					BaseHold[] neighbors = baseHold.CollectNeighbors();
					for (int i = 0; i < neighbors.Length; ++i)
					{
						if (neighbors[i]
							&& _list.Contains(neighbors[i])
							&& !sequence.Contains(neighbors[i])
							&& !_stage.HasMatch(neighbors[i].jewel, recursivesequence, category)
							&& !_stage.HasMatch(baseHold, recursivesequence, _list, category)
							&& !baseHold.hasWall(neighbors[i]))	//막혀있지 않은경우에만
						{
							sequence.Remove(baseHold);

							sequence.AddLast(neighbors[i]);
							recursivesequence.Clear();

							return true;
						}
					}
					recursivesequence.Clear();
					return false;
				}
			}

			foreach (BaseHold baseHold in sequence)
			{
				if (_list.Contains(baseHold))
				{
					recursivesequence.Remove(baseHold);

					//이동 가능한 블록에 있는 제이얼 종류가 붙어있질 않고
					BaseHold[] neighbors = baseHold.CollectNeighbors();
					for (int i = 0; i < neighbors.Length; ++i)
					{
						if (neighbors[i]
							&& _list.Contains(neighbors[i])
							&& !sequence.Contains(neighbors[i])
							&& !_stage.HasMatch(neighbors[i].jewel, recursivesequence, category)
							&& !_stage.HasMatch(baseHold, recursivesequence, _list, category))
						{
							sequence.Remove(baseHold);
							sequence.AddLast(neighbors[i]);
							recursivesequence.Clear();

							return true;
						}
					}
					recursivesequence.AddLast(baseHold);
				}
			}

			recursivesequence.Clear();
			return false;
		}

		/// <summary>
		/// Each _list hold in the window with the wrong category exchanges jewels with _list holds
		/// outside the window that have the target category.
		/// </summary>
		private void SwapBlock(BaseHoldSequence sequence, Category category)
		{
			foreach (BaseHold baseHold in sequence)
			{
				if (_list.Contains(baseHold) && baseHold.jewel.category != category)
				{
					foreach (BaseHold changableBlock in _list)
					{
						if (!sequence.Contains(changableBlock) && changableBlock.jewel.category == category)
						{
							//해당 블록을 바꿔버린다.
							baseHold.jewel.Exchange(changableBlock.jewel);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each jewel exchanges with the first other _list jewel whose swap makes no match either
		/// way. Holds in the given window are left out, and with no window all of _list takes part.
		/// </summary>
		private void RandomCategory(Stage s, BaseHoldSequence sequence)
		{
			if (sequence != null)    //교환된 블록중 시퀀스에 포함되지 않은 블록들은 색을 랜덤으로 바꿔준다.
			{
				//블록셔플
				for (int xi = 0; xi < _list.Count; ++xi)
				{
					if (sequence.Contains(_list[xi]))
						continue;

					Jewel jewel1 = _list[xi].jewel;

					for (int yi = 0; yi < _list.Count; ++yi)
					{
						if (xi == yi || sequence.Contains(_list[yi]))
							continue;

						Jewel jewel2 = _list[yi].jewel;

						if (!s.HasMatch(jewel1, jewel2.category) && !s.HasMatch(jewel2, jewel1.category))
						{
							jewel1.Exchange(jewel2);
							break;
						}
					}
				}
			}
			else        //보드에 나온 블록에만 적용
			{
				//블록셔플
				for (int xi = 0; xi < _list.Count; ++xi)
				{
					Jewel jewel1 = _list[xi].jewel;
					for (int yi = 0; yi < _list.Count; ++yi)
					{
						if (xi == yi)
							continue;
						Jewel jewel2 = _list[yi].jewel;

						if (!s.HasMatch(jewel1, jewel2.category) && !s.HasMatch(jewel2, jewel1.category))
						{
							jewel1.Exchange(jewel2);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Random windows are tried and removed until one yields a category and a valid
		/// substitution, so the loop always ends. The shuffle runs either way. On failure _failed
		/// is called with input still disabled. The event removes itself before the coroutine
		/// finishes.
		/// </summary>
		public void Process(Stage s)
		{
			_stage = s;

			Logger.Log("refresh Block!!");

			s.inputEnabled = false;

			// 분석
			Analysis(s);

			// 생성
			bool ok = false;
			BaseHoldSequence sequence = null;
			Category category = Category.None;

			//블록 체인지가 가능한가.  체인지가 가능한 FoundSequence를 찾아냄.
			if (s.judge.QueryForBaseHoldSequence())
			{
				while (s.judge.setOfBaseHoldSequences.Count > 0)
				{
					int pick = UnityEngine.Random.Range(0, s.judge.setOfBaseHoldSequences.Count);
					sequence = s.judge.setOfBaseHoldSequences[pick];

					//적용 가능한 수치의 리스트를 가저옴.
					category = GetAdjustableCategory(sequence);

					//아무런 수치값을 못가짐.
					if (category == Category.None)
					{
						s.judge.setOfBaseHoldSequences.RemoveAt(pick);
						continue;
					}

					ok = MakeValidSequence(sequence, category);

					if (ok)
					{
						SwapBlock(sequence, category);
						break;
					}

					s.judge.setOfBaseHoldSequences.Remove(sequence);
				}
			}

			//진짜 이동가능한 제이얼의 색을 섞어준다.
			RandomCategory(s, sequence);

			if (ok)
			{
				string result = "sequence = ";
				foreach (BaseHold b in sequence)
				{
					result = result + b.name + " : " + b.category + ", ";
				}
				result = result + "category = " + category;

				Logger.Log("refresh Block Success!! : " + result);
				s.StartCoroutine(_refreshBlock());
			}

			//가용한 블록이 없다.
			else
			{
				Logger.Log("refresh Block Fail!!");

				if (_failed != null)
					_failed();
			}

			s.Remove(this);
		}

		/// <summary>
		/// Shrinks each jewel that isn't already banging over 0.3 seconds and waits 0.5 seconds. It
		/// then recentres each jewel, grows it back and waits again before re-enabling input and
		/// calling _succeeded.
		/// </summary>
		private IEnumerator _refreshBlock()
		{
			Speaker.instance.Play(SoundTags.IG_FX_REFRESH);

			for (int i = 0; i < _list.Count; ++i)
			{
				BaseHold baseHold = _list[i];
				if (baseHold && baseHold.jewel && !baseHold.jewel.isAlreadyBang)
				{
					AnimateScale.Do(baseHold.jewel.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(1, 1, 1), new Vector3(0, 0, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.QuadraticIn), 0.3f, 0, null, null);
				}
			}
			yield return new WaitForSeconds(0.5f);

			for (int i = 0; i < _list.Count; ++i)
			{
				BaseHold baseHold = _list[i];
				if (baseHold && baseHold.jewel && !baseHold.jewel.isAlreadyBang)
				{
					baseHold.jewel.transform.localPosition = Vector3.zero;
					
					AnimateScale.Do(baseHold.jewel.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(0, 0, 1), new Vector3(1, 1, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 0, null, null);
				}
			}

			yield return new WaitForSeconds(0.5f);

			_stage.inputEnabled = true;

			if (_succeeded != null)
				_succeeded();
		}
	}

	public class LaunchClear : IEvent
	{
		public LaunchClear()
		{
			if(MapInfoTool.instance)
			{
				MapInfoTool.instance.SetDescLabel("Mission Success", "Remain Turn : " + Scoreboard.instance.clearTurn.ToString());
				MapInfoTool.instance.WritePlayInfo();
			}
		}

		/// <summary>
		/// Input stays disabled, and the success result is requested after the event removes
		/// itself.
		/// </summary>
		public void Process(Stage s)
		{
			s.inputEnabled = false;
			s.Remove(this);

			StageControl.instance.RequestResult(true);
		}
	}

    public partial class ResultNotification : IEvent
    {
        private GameUIControl _gameUI;
        private Notification _noti;
    }
}
