/*
 * A Swap with the jewels reversed that undoes a failed swap and then only re-enables input.
 */
using UnityEngine;

public partial class Stage {
	public class Rollback : Swap {
		public Rollback(Jewel lhs, Jewel rhs) : base(rhs, lhs) {
		}
		
		protected override void Match() {
			_stage.inputEnabled = true;
		}
	}
}
