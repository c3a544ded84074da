public enum ChapterUnlockRequirementType
{
	KEY,
	RUBY,
	FRIEND_HELP
}
