/*
 * One-shot passive that queues a RefreshBlock; both of its callbacks end item use and queue a
 * Match whenever the judge finds one.
 */
using UnityEngine;

public partial class Stage {
	public class SkiilRefreshBlock : IPassive {
		public void Process(Stage s) {
			s.Remove(this);
			s.AddLast(new RefreshBlock(() => {
				s.FinishUsingItem();

				if (s.judge.Query()) {
					s.AddLast(new Match());
				}
			}, () => {
				s.FinishUsingItem();

				if (s.judge.Query()) {
					s.AddLast(new Match());
				}
			}));
		}
	}
}
