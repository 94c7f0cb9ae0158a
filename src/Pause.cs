/// <summary>
/// Set while the game is paused: paddles, puck and the stall timer hold still.
/// </summary>
public static class Pause
{
    public static bool pause = false;
}
