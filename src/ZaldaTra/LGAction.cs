using System;
namespace ZaldaTra
{
	public class LGAction
	{
		public LGAction()
		{
		}

		public Action<string> actionObject { get; set; }

		/// <summary>
		/// Stamp copied into each outgoing request; a reply whose registTime differs is treated as
		/// stale and leaves the pending job alone.
		/// </summary>
		public long registTime { get; set; }
	}
}
