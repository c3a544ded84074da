/*
 * One-shot passive that highlights the turn counter, shows a trail for the added turns, then
 * removes itself.
 */
using UnityEngine;

public partial class Stage {
	public class SkillPlusTurn : IPassive {
		
		Stage _stage;
		int _plusTurn;
		
		public SkillPlusTurn(int plusTurn) {
			_plusTurn = plusTurn;
		}
		
		public void Process(Stage s) {
			_stage = s;
			_stage._controls._gameUI.HighlightTurn(true);
			_stage.ShowTurnTrail(_plusTurn, false);
			_stage.Remove(this);
					
		}
	}


}
