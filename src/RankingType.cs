/// <summary>
/// Ranking kinds numbered from one: RT_LEVEL 1, RT_MEDAL 2.
/// </summary>
public enum RankingType
{
	RT_LEVEL = 1,
	RT_MEDAL = 2
}
