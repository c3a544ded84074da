/// <summary>
/// Requirement kinds numbered from one: FRIEND_HELP 1, KEY 2, RUBY 3.
/// </summary>
public enum ChapterUnlockRequirementType
{
	FRIEND_HELP = 1,
	KEY = 2,
	RUBY = 3
}
