using UnityEngine;

/// <summary>
/// Reads the input axes every frame, reached through the static obj.
/// </summary>
public class InputController : MonoBehaviour
{
    public static InputController obj;

    public float h;
    public float v;
    public float mh;
    public float mv;

    private void Awake()
    {
        obj = this;
    }

    private void Update()
    {
        // The virtual joysticks add to the axes, so touch input moves the same way as the keys and
        // the mouse.
        Vector2 left = Refs.obj.VirtualJoystickLeft.Interpret();
        Vector2 right = Refs.obj.VirtualJoystickRight.Interpret();

        h = Input.GetAxis(ButtonCodes.HORIZONTAL) + left.x;
        v = Input.GetAxis(ButtonCodes.VERTICAL) + left.y;
        mh = Input.GetAxis(ButtonCodes.MOUSE_HORIZONTAL) + right.x;
        mv = Input.GetAxis(ButtonCodes.MOUSE_VERTICAL) + right.y;
    }
}
