/*
 * Holds a board's new-item count as a string, not a number.
 */
namespace ZaldaTra
{
	public class ZaldaTraBoardNewCountModel
	{
		public ZaldaTraBoardNewCountModel ()
		{
		}

		public string newCount { get; set; }
	}
}
