/*
 * Tests for the on-screen controls. Each test builds its objects by hand in an empty scene, then
 * drives them with pointer events, setup calls and Program.Wait, which moves the shared static
 * engine forward in time. Parallel runs are off for the assembly because that engine state is
 * static.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControlsTests
{
    /// <summary>
    /// Each control test builds its own objects in an empty scene.
    /// </summary>
    public ControlsTests()
    {
        // Registers a scene that builds nothing and loads it, so objects from an earlier test are
        // gone before this one adds its own.
        Engine.Scenes["empty"] = () => { };
        SceneManager.LoadScene("empty");
    }

    static RectTransform Rect(string name, Transform parent, float x, float y)
    {
        RectTransform rt = (RectTransform)new GameObject(name).transform;
        rt.SetParent(parent);
        rt.position = new Vector3(x, y, 0f);
        return rt;
    }

    [Fact]
    public void JoystickHoldsATouchToItsRimMovesItsHandleAndRecentresOnRelease()
    {
        new GameObject("Refs").AddComponent<Refs>().Canvas = new GameObject("Canvas").AddComponent<Canvas>();
        RectTransform rt = Rect("Stick", null, 500f, 300f);
        rt.sizeDelta = new Vector2(200f, 200f);
        VirtualJoystick joystick = rt.gameObject.AddComponent<VirtualJoystick>();
        EventTrigger trigger = rt.gameObject.AddComponent<VirtualJoystickEventTrigger>();
        joystick.RT = rt;
        joystick.HandleRT = Rect("Handle", rt, 500f, 300f);
        Program.Wait(Program.FrameTime);

        // The touch is 400 units right of the 500,300 centre. The expected values fit a reach of
        // half the 200-unit size, 100 units, so ValueAtTouch.x is held at the rim value of 1.
        trigger.OnPointerDown(new PointerEventData { position = new Vector2(900f, 300f) });
        Assert.Equal(1f, joystick.ValueAtTouch.x, 3);
        // The handle eases toward the touch instead of jumping to it. After one frame it lies
        // strictly between the centre and the 100-unit rim, and after a further second it sits at
        // the rim.
        Program.Wait(Program.FrameTime);
        Assert.InRange(joystick.HandleRT.localPosition.x, 1f, 99f);
        Program.Wait(1f);
        Assert.Equal(100f, joystick.HandleRT.localPosition.x, 1);
        Assert.Equal(1f, joystick.Interpret().x, 2);

        trigger.OnDrag(new PointerEventData { position = new Vector2(100f, 300f) });
        Program.Wait(1f);
        Assert.Equal(-1f, joystick.Interpret().x, 2);

        // Inside the rim the value is proportional: a point 50 below the centre over a 100-unit
        // reach gives -0.5.
        trigger.OnDrag(new PointerEventData { position = new Vector2(500f, 250f) });
        Assert.Equal(-0.5f, joystick.ValueAtTouch.y, 3);

        trigger.OnPointerUp(new PointerEventData());
        Program.Wait(1f);
        Assert.Equal(0f, joystick.HandleRT.localPosition.x, 1);
        Assert.Equal(0f, joystick.Interpret().y, 2);
    }

    [Fact]
    public void VirtualButtonSetUpShowsItsLabelHidesAButtonNotInUseAndAPressCallsEveryCallback()
    {
        VirtualButton button = new GameObject("Primary").AddComponent<VirtualButton>();
        button.T = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        List<string> calls = new List<string>();

        // Each callback receives the button's GameObject name, Primary, and they run in list
        // order.
        button.SetUp(new List<Action<string>> { n => calls.Add("first " + n), n => calls.Add("second " + n) }, "Jump", true);
        button.INPUT_OnPress();

        Assert.Equal("Jump", button.T.text);
        Assert.Equal(new[] { "first Primary", "second Primary" }, calls);
        button.SetUp(new List<Action<string>>(), "Unused", false);
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void LineJoinsItsTwoTransformsInCanvasUnits()
    {
        // With scaleFactor 2, start and end lie 500 world units apart (300 across, 400 up). The
        // line's width is therefore 500 / 2 = 250 canvas units, its centre is the midpoint
        // 250,300, and its thickness is 2.
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>().scaleFactor = 2f;
        UILineRenderer line = Rect("Line", canvas.transform, 0f, 0f).gameObject.AddComponent<UILineRenderer>();
        line.RT = (RectTransform)line.transform;
        line.start = Rect("Start", canvas.transform, 100f, 100f);
        line.end = Rect("End", canvas.transform, 400f, 500f);

        // Swapping the ends must give the same centre and size, and the angle check holds for
        // either direction along the line.
        foreach (bool swapped in new[] { false, true })
        {
            if (swapped)
            {
                line.start.position = new Vector3(400f, 500f, 0f);
                line.end.position = new Vector3(100f, 100f, 0f);
            }
            Program.Wait(Program.FrameTime);

            Assert.Equal(250f, line.RT.position.x, 3);
            Assert.Equal(300f, line.RT.position.y, 3);
            Assert.Equal(250f, line.RT.sizeDelta.x, 3);
            Assert.Equal(2f, line.RT.sizeDelta.y, 3);
            // The rect's long side lies along the line from start to end.
            float angle = line.RT.rotation.eulerAngles.z * Mathf.Deg2Rad;
            // cos·400 − sin·300 is zero only when the rect's x axis is parallel to the 300,400
            // offset, whichever way it points.
            Assert.Equal(0f, Mathf.Cos(angle) * 400f - Mathf.Sin(angle) * 300f, 2);
        }
    }

    [Fact]
    public void ControlIndicatorShowsItsLabelAndHides()
    {
        ControlIndicator indicator = new GameObject("Indicator").AddComponent<ControlIndicator>();
        indicator.Text = new GameObject("Label").AddComponent<TextMeshProUGUI>();

        indicator.Setup("Jump: Space");
        indicator.SetActive(false);

        Assert.Equal("Jump: Space", indicator.Text.text);
        Assert.False(indicator.gameObject.activeSelf);
    }
}
