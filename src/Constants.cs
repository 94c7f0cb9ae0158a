/// <summary>
/// Fixed values of the game.
/// </summary>
public static class Constants
{
    /// <summary>
    /// The full version's store page; a placeholder address, as the page isn't part of these files.
    /// </summary>
    public const string appURL = "https://example.com/full-version";

    /// <summary>
    /// The puck's top speed for each Settings.Speed, in that order.
    /// </summary>
    public static readonly float[] PUCK_SPEEDS = { 8.0f, 12.0f, 16.0f };
}
