/*
 * Holds the string names passed to Unity's input calls, such as Input.GetButtonDown in
 * SplashController, so callers never spell them out by hand. Each name has to match an input set
 * up in the project, as the note below says, or the lookup fails at runtime. The groups cover
 * mouse buttons, keys, scroll, movement and look axes, abstract actions, selections, triggers and
 * shoulders.
 */
using UnityEngine;

public static class ButtonCodes
{
    // THESE MUST MATCH THE VALUES WITHIN THE UNITY PROJECT SETTINGS.

    // MOUSE BUTTONS
    public const string MOUSE_LEFT = "LMB";
    /// <summary>
    /// SplashController checks this and MOUSE_LEFT to skip the splash logos.
    /// </summary>
    public const string MOUSE_RIGHT = "RMB";
    public const string MOUSE_MIDDLE = "MMB";

    // KEYBOARD KEYS
    public const string SPACE = "SpaceButton";

    public const string MOUSE_SCROLL = "MouseScroll";

    public const string NUMBER_1 = "Number1";
    public const string NUMBER_2 = "Number2";
    public const string NUMBER_3 = "Number3";
    public const string NUMBER_4 = "Number4";

    // AXES

    public const string HORIZONTAL = "Horizontal";
    public const string VERTICAL = "Vertical";
    public const string MOUSE_HORIZONTAL = "MouseHorizontal";
    public const string MOUSE_VERTICAL = "MouseVertical";

    public const string PRIMARY_ACTION = "PRIMARY";
    public const string SECONDARY_ACTION = "SECONDARY";
    public const string TERTIARY_ACTION = "TERTIARY";
    public const string QUATERNARY_ACTION = "QUATERNARY";

    public const string SELECT_1 = "SELECT_1";
    public const string SELECT_2 = "SELECT_2";
    public const string SELECT_3 = "SELECT_3";
    public const string SELECT_4 = "SELECT_4";

    public const string TRIGGER_LEFT = "TRIGGER_LEFT";
    public const string TRIGGER_RIGHT = "TRIGGER_RIGHT";
    public const string SHOULDER_LEFT = "SHOULDER_LEFT";
    public const string SHOULDER_RIGHT = "SHOULDER_RIGHT";

    public const string CATCH_ALL = "CATCH_ALL";
}
