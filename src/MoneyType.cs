/// <summary>
/// Money kinds numbered from one: MT_RUBY 1, MT_FRIENDSCOIN 2.
/// </summary>
public enum MoneyType
{
	MT_RUBY = 1,
	MT_FRIENDSCOIN = 2
}
