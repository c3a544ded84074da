/// <summary>
/// Flyweight slots of the board pieces; the numbers are those of Fly.Indexer.
/// </summary>
public static class PrefabIndex
{
	public const int Jewel = 0;
	public const int Jelly = 63;
}
