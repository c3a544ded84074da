/// <summary>
/// Setting screens: Main is zero, Language is one.
/// </summary>
public enum SettingState
{
	Main,
	Language
}
