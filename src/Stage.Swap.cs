/*
 * Swaps two jewels as a stage event. The first Process call checks both jewels, exchanges them,
 * disables input and starts two position animations; later calls do nothing. When both animations
 * finish, Match decides the outcome. A matching or hyper swap sets move directions and queues a
 * turn start, plus a HyperCombination for hypers. A failed normal swap queues a Rollback, while a
 * magic swap always goes on to a turn start, adding a Fall if none is queued.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public partial class Stage {

	public class Swap : IEvent {
		/// <summary>
		/// Counts position animations still running; set to 2 when the swap starts and decremented
		/// in OnCompleted.
		/// </summary>
		int _animCount = 0;

		bool _magicSwap = false;

		/// <summary>
		/// Current Process behaviour: starts as _Swap and becomes a no-op once the animations
		/// start, so repeated Process calls don't restart the swap.
		/// </summary>
		Action<Stage> _action;

		protected Stage _stage;

		public Swap(Jewel lhs, Jewel rhs, bool magicSwap=false) {
			_magicSwap = magicSwap;
			this.lhs = lhs;
			this.rhs = rhs;
			_magicSwap = magicSwap;
			_action = _Swap;
		}

		public Jewel lhs { get; private set; }

		public Jewel rhs { get; private set; }

		public void Process(Stage s) {
			_action(s);
		}

		void _Swap(Stage s) {
			_stage = s;
			// An unpickable jewel or a wall between the holds hands the event to PumpEvent without
			// exchanging anything.
			if (!lhs.IsPickable || !rhs.IsPickable) {
				s.PumpEvent(this);
				return;
			}

			if (lhs.basehold.hasWall(rhs.basehold)) {
				s.PumpEvent(this);
				return;
			}

			s.RemoveHints();

			s.SavePickedJewel(lhs, rhs);

			lhs.Exchange(rhs);
			_animCount = 2;
			lhs.swapping = rhs.swapping = true;
			_stage.inputEnabled = false;
			const EZAnimation.ANIM_MODE animMode = EZAnimation.ANIM_MODE.To;
			var zero = Vector3.zero;
			var interpolator = EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear);
			var swapDuration = s._swapDuration;
			const float delay = 0;
			// Both animations call OnCompleted, which is why _animCount starts at 2.
			AnimatePosition.Do(lhs.gameObject, animMode, zero, interpolator, swapDuration, delay, null, OnCompleted);
			AnimatePosition.Do(rhs.gameObject, animMode, zero, interpolator, swapDuration,
				delay, null, OnCompleted);
			_action = (Stage ss) => {
			};
		}
		
		void OnCompleted(EZAnimation anim) {
			// Only the second completion clears the swapping flags, runs Match and removes this
			// event.
			if (--_animCount == 0) {
				lhs.swapping = rhs.swapping = false;
				Match();
				_stage.Remove(this);
			}
		}

		public void UpdateMoveDirection() {
			// Sets opposite directions on the pair from the direction GetNeighborDir reports; for
			// example North gives lhs South and rhs North.
			switch (lhs.GetNeighborDir(rhs)) {
			case LPDirection.North:
				lhs.moveDirection = LPDirection.South;
				rhs.moveDirection = LPDirection.North;
				break;
			case LPDirection.NorthEast:
				lhs.moveDirection = LPDirection.SouthWest;
				rhs.moveDirection = LPDirection.NorthEast;
				break;
			case LPDirection.NorthWest:
				lhs.moveDirection = LPDirection.SouthEast;
				rhs.moveDirection = LPDirection.NorthWest;
				break;
			case LPDirection.South:
				lhs.moveDirection = LPDirection.North;
				rhs.moveDirection = LPDirection.South;
				break;
			case LPDirection.SouthEast:
				lhs.moveDirection = LPDirection.NorthWest;
				rhs.moveDirection = LPDirection.SouthEast;
				break;
			case LPDirection.SouthWest:
				lhs.moveDirection = LPDirection.NorthEast;
				rhs.moveDirection = LPDirection.SouthWest;
				break;
			default:
				Logger.Log("Left hand side jewel  is not a neighbor of right one.");
				break;
			}
		}
		
		protected virtual void Match() {
			// Hyper together when both jewels are hyper, or when one is I-type hyper and the other
			// is affected by honey.
			bool hyperTogether = lhs.IsHyper && rhs.IsHyper ||
				(lhs.hyperCategory == HyperCategory.I && !rhs.IsNotEffectedByHoney) ||
				(!lhs.IsNotEffectedByHoney && rhs.hyperCategory == HyperCategory.I);

			if (hyperTogether && !_magicSwap) {
				UpdateMoveDirection();
				_stage.AddFirst(new HyperCombination(lhs, rhs, lhs.category));
				_stage.AddFirst(new TurnStart(_magicSwap));
				Scoreboard.instance.Match();
				return;
			}

			HashSet<Jewel> bangs;
			// A swap counts only if the judge's bangs include lhs or rhs; lhs is checked first, so
			// its category goes to Apply when both are included.
			if (_stage.judge.Query(out bangs)) {
				if (bangs.Contains(lhs)) {
					UpdateMoveDirection();
					_stage.judge.Apply(lhs.category);
					_stage.AddFirst(new TurnStart(_magicSwap));
					return;
				}
				if (bangs.Contains(rhs)) {
					UpdateMoveDirection();
					_stage.judge.Apply(rhs.category);
					_stage.AddFirst(new TurnStart(_magicSwap));
					return;
				}
			}
			// Failed normal swaps revert through Rollback; magic swaps are never reverted and
			// always queue a TurnStart, adding a Fall only when none is queued.
			if (!_magicSwap) {
				_stage.AddFirst(new Rollback(lhs, rhs));
				Speaker.instance.Play(SoundTags.MissSwap);
			} else if (!_stage.HasEvent(typeof(Fall))) {
				_stage.AddFirst(new Fall(_stage));
				_stage.AddFirst(new TurnStart(_magicSwap));
			} else {
				_stage.AddFirst(new TurnStart(_magicSwap));
			}
		}
	}
}
