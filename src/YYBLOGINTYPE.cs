/// <summary>
/// Has no named members, so its only value is the default zero.
/// </summary>
public enum YYBLOGINTYPE
{
}
