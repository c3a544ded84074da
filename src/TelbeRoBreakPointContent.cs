/*
 * Defines fifteen string constants, each value equal to its own name, labelling stages from splash
 * and cartoon through platform login, loading, lobby entry and the tutorial and first checkpoint,
 * including failure cases.
 */
using System ;
using System.Runtime.CompilerServices ;
using Object = UnityEngine.Object ;

public class TelbeRoBreakPointContent
{
    /// <summary>
    /// Being const, these values are copied into calling code at compile time, so changing a string
    /// means recompiling those callers.
    /// </summary>
    public const string Game_Splash = "Game_Splash";
    public const string Game_Start = "Game_Start";
    public const string Game_Cartoon_Start = "Game_Cartoon_Start";
    public const string Game_Cartoon_Skip = "Game_Cartoon_Skip";
    public const string Game_Cartoon_End = "Game_Cartoon_End";
    public const string Game_Platform_Login = "Game_Platform_Login";
    public const string Game_Platform_Login_Fail = "Game_Platform_Login_Fail";
    public const string Game_Load_Start = "Game_Load_Start";
    public const string Game_Load_Succeed = "Game_Load_Succeed";
    public const string Game_Enter_Lobby = "Game_Enter_Lobby";
    public const string Game_Enter_Fail = "Game_Enter_Fail";
    public const string Game_Tutorial_First_Checkpoint_Start = "Game_Tutorial_First_Checkpoint_Start";
    public const string Game_Tutorial_First_Checkpoint_Close = "Game_Tutorial_First_Checkpoint_Close";
    public const string Game_Enter_First_Checkpoint = "Game_Enter_First_Checkpoint";
    public const string Game_Finish_First_Checkpoint = "Game_Finish_First_Checkpoint";

    /// <summary>
    /// Instances hold no state; the constants are reached through the type name.
    /// </summary>
    public TelbeRoBreakPointContent()
    {
    }
}
