/// <summary>
/// Five game states; the enum's zero default is INSTRUCTIONS, its first member.
/// </summary>
public enum GameStates
{
    INSTRUCTIONS,
    PLAYING,
    PAUSED,
    WIN,
    GAME_OVER,
}
