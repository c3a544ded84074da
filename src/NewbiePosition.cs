/// <summary>
/// Holds string constants that name newbie-guide positions: an initial popup, the main stage,
/// numbered stages with finish points, an inbox point and a chapter reward popup. Each value is its
/// name in lower case, except ChapterRewardPopUp, which keeps mixed case, so case-sensitive
/// comparisons need the exact value. Stage1 to Stage4 also have _out variants, Finish entries run
/// from 1 to 18, and the stage numbers jump from 19 to 21. InBox holds the same text as
/// NewbieAction.inbox, so the two cannot be told apart by value.
/// </summary>
public class NewbiePosition
{
	public const string InitPopup = "initpopup";
	public const string MainStage = "mainstage";
	public const string Stage1 = "stage1";
	public const string Stage1_out = "stage1_out";
	public const string Finish1 = "finish1";
	public const string Stage2 = "stage2";
	public const string Stage2_out = "stage2_out";
	public const string Finish2 = "finish2";
	public const string Stage3 = "stage3";
	public const string Stage3_out = "stage3_out";
	public const string Finish3 = "finish3";
	public const string InBox = "inbox";
	public const string Stage4 = "stage4";
	public const string Stage4_out = "stage4_out";
	public const string Finish4 = "finish4";
	public const string Stage5 = "stage5";
	public const string Finish5 = "finish5";
	public const string Stage6 = "stage6";
	public const string Finish6 = "finish6";
	public const string Stage7 = "stage7";
	public const string Finish7 = "finish7";
	public const string Stage8 = "stage8";
	public const string Finish8 = "finish8";
	public const string Stage9 = "stage9";
	public const string Finish9 = "finish9";
	public const string Stage10 = "stage10";
	public const string Finish10 = "finish10";
	public const string Stage11 = "stage11";
	public const string Finish11 = "finish11";
	public const string Stage12 = "stage12";
	public const string Finish12 = "finish12";
	public const string Stage13 = "stage13";
	public const string Finish13 = "finish13";
	public const string Stage14 = "stage14";
	public const string Finish14 = "finish14";
	public const string Stage15 = "stage15";
	public const string Finish15 = "finish15";
	public const string Stage16 = "stage16";
	public const string Finish16 = "finish16";
	public const string Stage17 = "stage17";
	public const string Finish17 = "finish17";
	public const string Stage18 = "stage18";
	public const string Finish18 = "finish18";
	public const string Stage19 = "stage19";
	public const string Stage21 = "stage21";
	public const string Stage22 = "stage22";
	public const string ChapterRewardPopUp = "ChapterRewardPopUp";
}
