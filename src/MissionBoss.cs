/*
 * Shows a boss mission's progress as cur / total text and picks which boss picture is visible from
 * the boss category. Both goal queries return the one fixed _sprite as the target.
 */
using UnityEngine;

public class MissionBoss : MonoBehaviour
{

    [SerializeField]
    private SpriteText _bossHP = null;
    [SerializeField]
    private PackedSprite _sprite;
    [SerializeField]
    private PackedSprite _bossSprite;
    private BossCategory _category;

    /// <summary>  
    /// BOSS类型  
    /// </summary>  
    public BossCategory category
    {
        set { _category = value; }
        get { return _category; }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        _bossHP = null;
        _sprite = null;
    }


    public void SetMissionBoss(BossCategory bossCategory, int cur, int total)
    {
        category = bossCategory;
        // Any nonzero progress flags the mission as changed, and zero clears the flag.
        if (cur != 0)
            StageControl.instance._stage.changeMission = true;
        else
            StageControl.instance._stage.changeMission = false;

        // For example, cur 3 and total 10 display as "3 / 10".
        _bossHP.Text = string.Format("{0} / {1}", cur, total);

        // Both pictures are hidden first, so a previous boss's picture does not stay on. Only Star
        // shows _sprite, while Ninja and Roboot show _bossSprite.
        _sprite.gameObject.SetActive(false);
        _bossSprite.gameObject.SetActive(false);

        switch (category)
        {
            case BossCategory.Sally:
                break;
            case BossCategory.Brown:
                break;
            case BossCategory.Edward:
                break;
            case BossCategory.Moon:
                break;
            case BossCategory.Cony:
                break;
            case BossCategory.Star:
                _sprite.gameObject.SetActive(true);
                break;
            case BossCategory.Ninja:
            case BossCategory.Roboot:
                _bossSprite.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Type and index are ignored here and in GetTransform; the target is always _sprite.
    /// </summary>
    public Vector3 GetGoalPosition(MissionType type, int index)
    {
        return _sprite.transform.position;
    }

    public Transform GetTransform(MissionType type, int index)
    {
        return _sprite.transform;
    }

}
