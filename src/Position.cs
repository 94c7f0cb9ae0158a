/// <summary>
/// Defines three named positions, implicitly numbered 0 through 2 in declaration order.
/// </summary>
public enum Position
{
    One_Player,
    Two_Players,
    Settings
}
