/*
 * List entry that holds references to a name label and a level label.
 */
using UnityEngine;
using RENVIVIA;

public class AwardRecodeItem : LPUIListItem
{
    [SerializeField]
    private UILabel _nameLabel;
    [SerializeField]
    private UILabel _levelLabel;

    private void Start()
    {
    }

    private void Update()
    {
        
    }
}
