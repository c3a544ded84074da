using UnityEngine;

/// <summary>
/// The score board of the level screen: the score counting up, the bonus score, and a star for
/// each grade the score has reached.
/// </summary>
public class ScorePack : MonoBehaviour
{
    public Counter _score;
    public UILabel _bonus;
    public GameObject[] _stars = new GameObject[0];

    int _current;
    int[] _grades = new int[0];

    public void Initialize()
    {
        _current = 0;
        _grades = new int[0];
        _score.text = "0";
        _bonus.text = string.Empty;
        UpdateStars();
    }

    public void SetScore(int score)
    {
        _score.Count(_current, score, 0.5f);
        _current = score;
        UpdateStars();
    }

    public void SetBonusScore(int bonus)
    {
        _bonus.text = bonus.ToString();
    }

    public void SetGrade(int gradeA, int gradeB, int gradeC)
    {
        _grades = new int[] { gradeA, gradeB, gradeC };
        UpdateStars();
    }

    void UpdateStars()
    {
        for (int i = 0; i < _stars.Length; i++)
        {
            _stars[i].SetActive(i < _grades.Length && _current >= _grades[i]);
        }
    }
}
