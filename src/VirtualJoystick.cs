/*
 * Turns touch input into a joystick value from -1 to 1 per axis. Pointer events, sent by
 * VirtualJoystickEventTrigger, map the touch to a target ValueAtTouch clamped to the rim, and
 * release resets it to zero. Update eases the handle toward that target and reads
 * CurrentJoystickValue back from the handle's position, which Interpret returns. As a result the
 * value trails the touch and glides back to zero after release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(VirtualJoystickEventTrigger))]
public class VirtualJoystick : MonoBehaviour
{
    public RectTransform HandleRT;
    public RectTransform RT;

    public Vector2 CurrentJoystickValue;

    public Vector2 ValueAtTouch;

    public const float JOYSTICK_LERP_SPEED = 12f;

    void Start()
    {
        
    }
    void Update()
    {
        // Target handle offset in local units: a target x of 0.5 on a rect 200 wide gives 50.
        float x_Pos = ValueAtTouch.x * (RT.rect.width / 2f);
        float y_Pos = ValueAtTouch.y * (RT.rect.height / 2f);

        // The easing factor is 12 × deltaTime, so at 60 fps the handle covers a fifth of the
        // remaining gap each frame.
        HandleRT.localPosition = Vector2.Lerp(HandleRT.localPosition, new Vector2(x_Pos, y_Pos), JOYSTICK_LERP_SPEED * Time.deltaTime);

        // The handle offset is read back over half the rect size, so the handle at the rim reads 1.
        CurrentJoystickValue.x = HandleRT.localPosition.x / (RT.rect.width / 2f);
        CurrentJoystickValue.y = HandleRT.localPosition.y / (RT.rect.height / 2f);
    }

    public Vector2 Interpret()
    {
        return CurrentJoystickValue;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 CenterPos = RT.position; // Position of joystick.

        float dist = Vector2.Distance(CenterPos, eventData.position);
        float ang = Vector2.Angle(eventData.position - CenterPos, Vector2.right);

        // Vector2.Angle is unsigned, so touches below centre get a negative angle.
        if (eventData.position.y < CenterPos.y)
        {
            ang = -ang;
        }

        // Caps the pointer distance at half the rect width, scaled by the canvas into pointer
        // units, so the value never passes the rim.
        dist = Mathf.Min(dist, RT.rect.width * Refs.obj.Canvas.scaleFactor / 2f);

        // A touch 50 units straight up from the centre of a 200 by 200 rect at scale 1 gives angle
        // 90 and dist 50, so the value is (0, 0.5).
        float valX = Mathf.Cos(ang * Mathf.Deg2Rad) * (dist / (RT.rect.width * Refs.obj.Canvas.scaleFactor / 2f));
        float valY = Mathf.Sin(ang * Mathf.Deg2Rad) * (dist / (RT.rect.height * Refs.obj.Canvas.scaleFactor / 2f));

        ValueAtTouch = new Vector2(valX, valY);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ValueAtTouch = Vector2.zero;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        ValueAtTouch = Vector2.zero;
    }

    /// <summary>
    /// Same mapping as OnPointerDown, run again for each drag movement.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 CenterPos = RT.position; // Position of joystick.

        float dist = Vector2.Distance(CenterPos, eventData.position);
        float ang = Vector2.Angle(eventData.position - CenterPos, Vector2.right);

        if (eventData.position.y < CenterPos.y)
        {
            ang = -ang;
        }

        dist = Mathf.Min(dist, RT.rect.width * Refs.obj.Canvas.scaleFactor / 2f);

        float valX = Mathf.Cos(ang * Mathf.Deg2Rad) * (dist / (RT.rect.width * Refs.obj.Canvas.scaleFactor / 2f));
        float valY = Mathf.Sin(ang * Mathf.Deg2Rad) * (dist / (RT.rect.height * Refs.obj.Canvas.scaleFactor / 2f));

        ValueAtTouch = new Vector2(valX, valY);
    }
}
