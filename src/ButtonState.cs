/// <summary>
/// Names three button phases, DOWN, SUSTAIN and UP, whose underlying values run zero to two.
/// </summary>
public enum ButtonState
{
    DOWN,
    SUSTAIN,
    UP
}
