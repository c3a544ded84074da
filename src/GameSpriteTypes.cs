/// <summary>
/// Lobby flyweight slots; the numbers are those of NewLobbyControl.indexer.
/// </summary>
public enum GameSpriteTypes
{
	PHOTO = 5,
	PHOTO_INFO = 17,
	INVITE = 22
}
