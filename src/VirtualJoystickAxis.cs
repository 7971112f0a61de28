/// <summary>
/// Axis choice whose zero default is NONE, placed ahead of X and Y.
/// </summary>
public enum VirtualJoystickAxis
{
    NONE,
    X,
    Y
}
