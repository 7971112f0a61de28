/// <summary>
/// Two sound kinds, BEEP and BOOP, with underlying values zero and one.
/// </summary>
public enum SoundCategory
{
    BEEP,
    BOOP
}
