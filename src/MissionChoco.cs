/*
 * Shows a remaining count, or a check mark once the count drops to zero or below, and keeps the
 * stage's first-load and mission-changed flags in step.
 */
using UnityEngine;

public class MissionChoco : MonoBehaviour
{

    [SerializeField]
    private SpriteText _count = null;
    [SerializeField]
    private PackedSprite _spriteCheck;
    [SerializeField]
    private PackedSprite _spriteItem;

    void Start()
    {
    }

    void Update()
    {
    }

    public void SetMissionChoco(int count)
    {
        // Positive counts follow the same first-load-then-changed pattern as MissionBlock. Zero or
        // less resets both flags, shows the check and blanks the text.
        if (count > 0)
        {
            if (StageControl.instance._stage.firstload == false)
                StageControl.instance._stage.firstload = true;
            else
                StageControl.instance._stage.changeMission = true;

            _spriteCheck.Hide(true);
            _count.Text = count.ToString();
        }
        else
        {
            StageControl.instance._stage.changeMission = false;
            StageControl.instance._stage.firstload = false;
            _spriteCheck.Hide(false);
            _count.Text = string.Empty;
        }
    }


    public Vector3 GetGoalPosition(MissionType type, int index)
    {
        return _spriteItem.transform.position;
    }

    public Transform GetTransform(MissionType type, int index)
    {
        return _spriteItem.transform;
    }
}
