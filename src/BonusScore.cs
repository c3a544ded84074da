/*
 * Shows a floating bonus score: SetScore writes the number into a text sprite and places a plus
 * sign to its left. While the "bonus_score" animation plays, LateUpdate pushes the text's color
 * value into its Color property each frame.
 */
using UnityEngine;

public class BonusScore : MonoBehaviour
{
    [SerializeField]
    private PackedSprite _effect;

    [SerializeField]
    private SpriteText _score;

    [SerializeField]
    private PackedSprite _plus;

    [SerializeField]
    public Animation _anim;

    public void OnDestroy()
    {
        _effect = null;
        _score = null;
        _plus = null;
        _anim = null;
    }

    public void SetScore(int score)
    {
        Logger.Log("Score = " + score + ", plus = " + _plus.width);

        _score.Color = Color.white;
                
        _score.Text = score.ToString();
        _score.UpdateMesh();
        // The plus sign sits 10 units left of the text's left half. Example: a text width of 80
        // puts it at x = -50, y = -30.
        _plus.transform.localPosition = new Vector3(-(_score.GetWidth(score.ToString()) / 2 + 10f), -30, 0);
    }

    public void LateUpdate()
    {
        if (_anim.IsPlaying("bonus_score"))
        {
            _score.Color = _score.color;
        }
    }
}
