/*
 * Plain user record of three public strings, which the constructor starts as empty rather than
 * null.
 */
using System ;
using System.Runtime.CompilerServices ;
using Object = UnityEngine.Object ;

public class LPUser
{
    public string _mid;

    public string _nick;

    public string _photo;

    public LPUser()
    {
        _mid = string.Empty;
        _nick = string.Empty;
        _photo = string.Empty;
    }
}
