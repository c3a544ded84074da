/// <summary>
/// Five Combo grades, numbered zero to four from Nice to Awesome.
/// </summary>
public enum Combo
{
	Nice,
	Good,
	Great,
	Excellent,
	Awesome
}
