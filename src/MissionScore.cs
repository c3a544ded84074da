/*
 * Displays the current and target mission scores and sets the stage's changeMission flag to
 * whether the score is nonzero.
 */
using UnityEngine;


using XLua;


[Hotfix]
public class MissionScore : MonoBehaviour
{
	[Header( "Score" )]
	[SerializeField] private SpriteText _score;
	[SerializeField] private SpriteText _destScore;

	#region MonoBehaviour

	private void Start()
	{
	}

	private void Update()
	{
	}

	#endregion

	/// <summary>
	/// With "n0" formatting in an en-US culture, score 12345 and destScore 20000 display as
	/// "12,345" and "/ 20,000".
	/// </summary>
	public void SetMissionScore( int score, int destScore )
	{
        if (score != 0)
        {
            StageControl.instance._stage.changeMission = true;
        }
        else
        {
            StageControl.instance._stage.changeMission = false;
        }
        // 获得当前点数
        _score.Text = $"{score.ToString("n0")}";
        _destScore.Text = "/ " + $"{destScore.ToString("n0")}";
	}
}
