/*
 * Second-pick input state. A neighboring jewel with no wall between queues a Swap at the front and
 * returns input to PickLhs; other picks are ignored.
 */
using UnityEngine;

public partial class Stage {
	public class PickRhs : IInput {
		public PickRhs(Jewel lhs) {
			this.lhs = lhs;
			lhs.OnFocusIn();
		}

		public Jewel lhs { get; private set; }

		public void Process(Stage s) {
			var rhs = s.PollMouse();
			if (!rhs)
				return;

			if (lhs == rhs || lhs.basehold.hasWall(rhs.basehold))
				return;

			if (lhs.IsNeighbor(rhs)) {
				s.RemoveHints();

				s.stopLastTouchState();

				var swap = new Swap(lhs, rhs);
				s.AddFirst(swap);

				var idle = new PickLhs();
				s.NewInput(idle);

				lhs.OnFocusOut();
			}
		}
	}
}
