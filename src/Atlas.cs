/// <summary>
/// None is -1; Lobby_01 and Lobby_02 take 0 and 1; Lobby_03 to Lobby_14 take 3 to 14, so 2 is
/// unused.
/// </summary>
public enum Atlas
{
    None = -1,
    Lobby_01,
    Lobby_02,
    Lobby_03 = 3,
    Lobby_04,
    Lobby_05,
    Lobby_06,
    Lobby_07,
    Lobby_08,
    Lobby_09,
    Lobby_10,
    Lobby_11,
    Lobby_12,
    Lobby_13,
    Lobby_14
}
