/// <summary>
/// Has no named values; zero is its only default value.
/// </summary>
public enum LPEventType
{
}
