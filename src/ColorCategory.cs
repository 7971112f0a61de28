/// <summary>
/// Lists nine color roles, BUTTON through SUCCESS, with no explicit values assigned.
/// </summary>
public enum ColorCategory
{
    BUTTON,
    BACKGROUND,
    PANEL,
    TEXT,
    TEXT_HIGHLIGHT,
    DANGER,
    INFO,
    WARNING,
    SUCCESS
}
