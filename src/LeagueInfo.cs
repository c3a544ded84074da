/*
 * Holds a minimum and maximum level with a league number.
 */
using XLua;

[Hotfix]
public class LeagueInfo
{
    public int _minLevel;

    public int _maxLevel;

    public uint _league;
}
