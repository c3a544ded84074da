/*
 * Idle input state: the first jewel polled from the mouse is saved and starts a PickRhs state.
 */
using UnityEngine;

public partial class Stage {
	public class PickLhs : IInput {
		public void Process(Stage s) {
			var lhs = s.PollMouse();
			if (lhs) {
				s.SavePickedJewel(lhs, null);
				var input = new PickRhs(lhs);
				s.NewInput(input);
			}
		}
	}
}
