using System.Collections.Generic;
using UnityEngine;

// Strays of Stage.Helper.cs:
// - an empty repeat of Stage.ResultNotification.Process; the one the program runs is in Stage.Effects.cs;
// - members of another version that nothing calls: Judge.CheckFiveBlock tests HyperCategory.Five as
//   a flag and RefreshBlock.MakeHyperCombination uses BaseHold.State; this version has neither.
public partial class Stage
{
    public partial class ResultNotification : IEvent
    {
        public void Process(Stage s)
        {

        }
    }

	public partial class Judge
	{
		private bool CheckFiveBlock()
		{
			foreach (Jewel jewel in bangs)
			{
				if (jewel.equipment == Equipment.Hyper &&
					(jewel.hyperCategory & HyperCategory.Five) == HyperCategory.Five)
				{
					return true;
				}
			}

			return false;
		}
	}

	public partial class RefreshBlock : IEvent
	{
		///홀리블록 하이퍼, 파동과 조합.
		private bool MakeHyperCombination(Stage s)
		{
			if (_hyper.Count > 1)
			{
				for (int i = 0; i < _hyper.Count; ++i)
				{
					BaseHold[] neibors = _hyper[i].basehold.CollectNeighbors();

					foreach (BaseHold n in neibors)
					{
						if (n && _list.Contains(n) && n.baseState == BaseHold.State.Idle)
						{
							for (int j = 0; j < _hyper.Count; ++j)
							{
								if (i == j)
									continue;

								if (!s.HasMatch(n.jewel, _hyper[j].category))
								{
									n.jewel.Exchange(_hyper[j]);
									return true;
								}
							}
						}
					}
				}
			}

			if (_rainbow.Count > 0)
			{
				BaseHold[] neibors = _rainbow[0].basehold.CollectNeighbors();
				foreach (BaseHold n in neibors)
				{
					if (n && _list.Contains(n) && n.baseState == BaseHold.State.Idle)
					{
						return true;
					}
				}

				foreach (BaseHold basehold in _list)
				{
					BaseHold[] others = basehold.CollectNeighbors();
					foreach (BaseHold target in others)
					{
						if (target && _list.Contains(target) && target.baseState == BaseHold.State.Idle)
						{
							target.jewel.Exchange(_rainbow[0]);
							return true;
						}
					}
				}
			}

			return false;
		}
	}
}
