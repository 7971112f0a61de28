/*
 * Passes the down, up, drag and drag-end events from Unity's EventTrigger on to the
 * VirtualJoystick on the same object. Each override first calls the base method, so any entries
 * configured in the inspector still run.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(VirtualJoystick))]
public class VirtualJoystickEventTrigger : EventTrigger
{
    private VirtualJoystick Joystick;

    /// <summary>
    /// Each component requires the other, so GetComponent finds the joystick on this object.
    /// </summary>
    void Start()
    {
        Joystick = GetComponent<VirtualJoystick>();
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        Joystick.OnEndDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        Joystick.OnDrag(eventData);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        Joystick.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        Joystick.OnPointerUp(eventData);
    }
}
