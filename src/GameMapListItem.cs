using UnityEngine;

/// <summary>
/// A row of MapInfoTool's map list: the map number and the nick name it was saved under.
/// </summary>
public class GameMapListItem : LPUIListItem
{
    public int index;
    public string nickName;
}
