/*
 * Drives the scene's camera with hand-made touches, mouse axes and scroll values, stepping the
 * engine one 1/30 s frame at a time, and checks rotation, distance, field of view, orthographic
 * size and icon scaling. Input's static fields carry the input into each frame, so each helper
 * sets them just before it steps. Several tests rebuild the scene with Restart and an argument
 * such as "Android" or "CameraZoom", and View looks the camera up again each time.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The camera controls and screen scaling, through the components on the scene's camera and icons, driven by the
/// engine stand-in's input.
/// </summary>
public class CameraTests : Play
{
    static Camera View => GameObject.Find("camera").GetComponent<Camera>();

    static Touch Finger(TouchPhase phase, float x, float y, float dx, float dy) =>
        new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };

    static void Frame(params Touch[] touches)
    {
        // Replaces the whole touch list, so fingers from an earlier call are gone unless passed
        // again.
        Input.touches = touches;
        Engine.Frame(1 / 30f);
    }

    /// <summary>
    /// Two fingers on the middle row, moving apart from one distance to another in pixels.
    /// </summary>
    static void Pinch(float from, float to)
    {
        // Each finger's previous spot is its position minus its delta, 480 ∓ from/2, so the gap
        // goes from "from" to "to" around x 480; Pinch(180, 200) moves the fingers from 390 and
        // 570 to 380 and 580.
        Frame(Finger(TouchPhase.Moved, 480 - to / 2, 320, (from - to) / 2, 0), Finger(TouchPhase.Moved, 480 + to / 2, 320, (to - from) / 2, 0));
    }

    static void Drag(float dx, float dy)
    {
        Input.buttons.Add("Fire1");
        Input.axes["Mouse X"] = dx;
        Input.axes["Mouse Y"] = dy;
        Engine.Frame(1 / 30f);
    }

    [Fact]
    public void OrbitCameraKeepsItsScenePitchDragsWithinThePitchLimitsZoomsByStepAndHoldsForTheGui()
    {
        Engine.Clear();
        Scene.Build();
        Transform view = View.transform;
        view.rotation = Quaternion.Euler(30, 0, 0);
        Engine.Frame(1 / 30f);
        Assert.Equal(30, view.rotation.eulerAngles.x, 3);
        Assert.Equal(0, view.rotation.eulerAngles.y, 3);
        Assert.Equal(20, view.position.magnitude, 3);
        // Sixty frames of Mouse Y -1 would carry the pitch past 50 degrees; the range expects it
        // to stop at its limit near 50.
        for (int i = 0; i < 60; i++) Drag(0, -1);
        Assert.InRange(view.rotation.eulerAngles.x, 49.5f, 50.5f);
        Drag(1, 0);
        Assert.InRange(view.rotation.eulerAngles.y, 1, 30);
        Assert.Equal(20, view.position.magnitude, 3);

        // One scroll step of -1 moves the camera one unit out, from 20 to 21.
        Input.axes["Mouse ScrollWheel"] = -1;
        Engine.Frame(1 / 30f);
        Assert.Equal(21, view.position.magnitude, 3);

        // A nonzero hotControl means a GUI control holds the pointer, and the drag must leave the
        // camera where it was.
        GUIUtility.hotControl = 1;
        Vector3 before = view.position;
        Drag(5, 5);
        Assert.Equal(before, view.position);
    }

    [Fact]
    public void OrbitCameraOnAPhoneOrbitsWithOneFingerAndPinchesTheViewWithTwo()
    {
        Restart("Android");
        Transform view = View.transform;
        Frame(Finger(TouchPhase.Moved, 480, 320, 10, 0));
        Assert.InRange(view.rotation.eulerAngles.y, 1, 10);

        Pinch(180, 200);
        Assert.Equal(50, View.fieldOfView, 3);
        // Closing from 220 to 20 and spreading from 160 to 960 both overshoot, so the field of
        // view stops at its bounds, 70 and 10.
        Pinch(220, 20);
        Assert.Equal(70, View.fieldOfView);
        Pinch(160, 960);
        Assert.Equal(10, View.fieldOfView);

        View.isOrthoGraphic = true;
        Pinch(160, 960);
        Assert.Equal(10, View.orthographicSize);
    }

    [Fact]
    public void CameraZoomPansZoomsTowardTheFingersTwistsAndStaysInBounds()
    {
        Restart("CameraZoom");
        Transform view = View.transform;

        Frame(Finger(TouchPhase.Moved, 480, 320, 96, 0));
        Assert.Equal(50, view.position.y, 3);
        Assert.InRange(view.position.x, -30, -5);

        Vector3 before = view.position;
        // A Began frame with both fingers sets up the two-finger gesture before the pinch; with
        // the midpoint at x 480 the zoom moves along z and height only, and x stays.
        Frame(Finger(TouchPhase.Began, 380, 320, 0, 0), Finger(TouchPhase.Moved, 580, 320, 0, 0));
        Pinch(200, 240);
        Assert.InRange(view.position.y, 10, 45);
        Assert.InRange((view.position - before).z, 5, 50);
        Assert.Equal(before.x, view.position.x, 3);
        Frame(Finger(TouchPhase.Moved, 360, 300, 0, -20), Finger(TouchPhase.Moved, 600, 340, 0, 20));
        Assert.InRange(view.rotation.eulerAngles.y, 1, 20);

        Pinch(960, 20);
        Assert.Equal(200, view.position.y);
        Pinch(160, 960);
        Assert.Equal(10, view.position.y);
        // Placed far outside, the camera is pulled back to 150 on x and z at the next touch, with
        // its height kept.
        view.position = new Vector3(500, 50, -500);
        Frame(Finger(TouchPhase.Began, 480, 320, 0, 0));
        Assert.Equal(new Vector3(150, 50, -150), view.position);
    }

    [Fact]
    public void NewCameraZoomPinchesTheFieldOfViewOrTheOrthographicSize()
    {
        Restart("NewCameraZoom");
        Pinch(180, 200);
        Assert.Equal(50, View.fieldOfView, 3);
        // This zoom takes the same spread to 50 but bounds the view at 179.9 and 0.1.
        Pinch(820, 20);
        Assert.Equal(179.9f, View.fieldOfView);
        Pinch(160, 960);
        Assert.Equal(0.1f, View.fieldOfView);

        View.isOrthoGraphic = true;
        Pinch(160, 960);
        Assert.Equal(0.1f, View.orthographicSize);
    }

    [Fact]
    public void IconsAndTextsScaleWithTheScreen()
    {
        Assert.Equal(35, GameObject.Find("single").GetComponent<GUIText>().fontSize);
        Assert.Equal(0.1f, GameObject.Find("sound").transform.localScale.x, 4);

        Restart("1136x640");
        // At 1136 px wide the icon's scale and x position grow by 1136/960: 0.1 becomes about
        // 0.118 and 0.9 about 1.065, while the font size stays 35.
        Assert.Equal(0.1f * 1136 / 960, GameObject.Find("sound").transform.localScale.x, 4);
        Assert.Equal(0.9f * 1136 / 960, GameObject.Find("sound").transform.localPosition.x, 4);
        Assert.Equal(35, GameObject.Find("single").GetComponent<GUIText>().fontSize);
    }
}
