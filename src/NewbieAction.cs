/// <summary>
/// Holds string constants that name newbie-guide actions, such as gift, read, swap, click and skip
/// steps, and each value equals its constant's name. read0 to read9 and skip0 to skip9 give ten
/// variants each, while swap and click have a plain form plus numbered ones. Because these are
/// const, their values are compiled into any code that reads them, so a changed value takes effect
/// there only after that code is rebuilt.
/// </summary>
public class NewbieAction
{
	public const string newbiegift = "newbiegift";
	public const string day1gift = "day1gift";
	public const string enter1 = "enter1";
	public const string confirm = "confirm";
	public const string play = "play";
	public const string read0 = "read0";
	public const string read1 = "read1";
	public const string read2 = "read2";
	public const string read3 = "read3";
	public const string read4 = "read4";
	public const string read5 = "read5";
	public const string read6 = "read6";
	public const string read7 = "read7";
	public const string read8 = "read8";
	public const string read9 = "read9";
	public const string swap = "swap";
	public const string swap1 = "swap1";
	public const string swap2 = "swap2";
	public const string swap3 = "swap3";
	public const string click = "click";
	public const string click1 = "click1";
	public const string click2 = "click2";
	public const string skip0 = "skip0";
	public const string skip1 = "skip1";
	public const string skip2 = "skip2";
	public const string skip3 = "skip3";
	public const string skip4 = "skip4";
	public const string skip5 = "skip5";
	public const string skip6 = "skip6";
	public const string skip7 = "skip7";
	public const string skip8 = "skip8";
	public const string skip9 = "skip9";
	public const string next = "next";
	public const string start = "start";
	public const string restart = "restart";
	public const string inbox = "inbox";
	public const string get = "get";
	public const string close = "close";
	public const string enter4 = "enter4";
	public const string firstpay = "firstpay";
	public const string open = "open";
}
