/*
 * Drives the static ScreenDrag with hand-set Unity input, one frame at a time, and checks where
 * its target and camera end up. Frame runs ScreenDrag.Update and then Input.EndFrame, so each call
 * plays one frame of whatever input was set just before it. The single test shares ScreenDrag's
 * static camera, target and limits, and the static Input, through all its stages, so each stage
 * starts from the state the one before it left. At the end it puts the platform back and destroys
 * what it made.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs the tests of one collection one after another, which keeps the shared static scene
/// and input from being used by two tests at once.
/// </summary>
[Collection("Scene")]
public class ScreenDragTests
{
    static void Frame() { ScreenDrag.Update(); Input.EndFrame(); }

    [Fact]
    public void MouseMovesTurnsZoomsAndGlides()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        Time.deltaTime = 0.1f;
        GameObject cam = new GameObject("dragCamera");
        ScreenDrag.cam = cam.AddComponent<Camera>();
        ScreenDrag.cam.orthographicSize = 10;
        ScreenDrag.movetarget = new GameObject("dragTarget");
        ScreenDrag.movetarget.transform.position = new Vector3(170, 0, 90);
        ScreenDrag.offsetRatio = 1;
        ScreenDrag.minFieldOfView = 4;
        ScreenDrag.maxFieldOfView = 10;
        // Start is given the camera, target and field-of-view limits set just above, so these must
        // be set first.
        ScreenDrag.Start(false);
        Input.mousePosition = new Vector3(500, 900, 0);

        // The left button drags the target against the mouse; released, even right after another
        // drag, it glides on the way it went a while and stops.
        ScreenDrag.cam.transform.position = new Vector3(170, 30, 60);
        Input.SetMouseButton(0, true);
        Input.SetAxis("Mouse X", 10);
        Frame();
        // A Mouse X of 10 moves the target's x from 170 to 169, against the mouse.
        Assert.Equal(169f, ScreenDrag.movetarget.transform.position.x, 3);
        for (int drag = 0; drag < 2; drag++) {
            Input.SetMouseButton(0, true);
            Input.SetAxis("Mouse X", 10);
            Frame();
            Input.SetMouseButton(0, false);
            Frame();
        }
        float released = ScreenDrag.movetarget.transform.position.x;
        Frame();
        Assert.True(ScreenDrag.movetarget.transform.position.x < released);
        // A hundred frames let the glide run out; the next frame must leave x exactly where it
        // stopped.
        for (int i = 0; i < 100; i++) Frame();
        float stopped = ScreenDrag.movetarget.transform.position.x;
        Frame();
        Assert.Equal(stopped, ScreenDrag.movetarget.transform.position.x);

        // Within moveRange only.
        ScreenDrag.movetarget.transform.position = new Vector3(150.5f, 0, 90);
        Input.SetMouseButton(0, true);
        Input.SetAxis("Mouse X", 10);
        Frame();
        // At x 150.5 the drag that moved x down before leaves the target where it is.
        Assert.Equal(150.5f, ScreenDrag.movetarget.transform.position.x, 3);
        Input.SetMouseButton(0, false);
        Frame();

        // The right button turns it, the other way with ctrl.
        Input.SetMouseButton(1, true);
        Frame();
        // One frame of the right button turns the target 2 degrees; with ctrl, two frames of -2
        // each give -2, read as 358.
        Assert.Equal(2f, ScreenDrag.movetarget.transform.rotation.eulerAngles.y, 3);
        Input.SetKey("left ctrl", true);
        Frame();
        Frame();
        Assert.Equal(358f, ScreenDrag.movetarget.transform.rotation.eulerAngles.y, 3);
        Input.SetKey("left ctrl", false);
        Input.SetMouseButton(1, false);
        Frame();

        // The wheel steps the camera between max, middle and min.
        float[] sizes = new float[4];
        float[] wheel = { 1, 1, -1, -1 };
        for (int i = 0; i < 4; i++) {
            Input.SetAxis("Mouse ScrollWheel", wheel[i]);
            Frame();
            sizes[i] = ScreenDrag.cam.orthographicSize;
        }
        // From 10, the wheel steps to 7 and then to the minimum of 4, and back through 7 to 10.
        Assert.Equal(new float[] { 7, 4, 7, 10 }, sizes);

        // Outside the touch area (the top bar) nothing moves.
        Input.mousePosition = new Vector3(500, 1900, 0);
        // A y of 1900 on a 1920-high screen falls in the top bar.
        Input.SetMouseButton(1, true);
        Frame();
        Input.SetMouseButton(1, false);
        Assert.Equal(358f, ScreenDrag.movetarget.transform.rotation.eulerAngles.y, 3);

        // On a phone a quick second drag glides on the way it went too; a finger held still for a
        // second turns the target as it moves on, instead.
        RuntimePlatform platform = Application.platform;
        Application.platform = RuntimePlatform.Android;
        ScreenDrag.Start(false);
        Input.mousePosition = new Vector3(500, 900, 0);
        ScreenDrag.movetarget.transform.position = new Vector3(170, 0, 90);
        void Finger(TouchPhase phase, float x)
        {
            Input.SetTouches(new[] { new Touch { position = new Vector2(500 + x, 900), deltaPosition = new Vector2(x, 0), phase = phase } });
            Frame();
        }
        for (int drag = 0; drag < 2; drag++) {
            Finger(TouchPhase.Began, 0);
            Finger(TouchPhase.Moved, 10);
            Finger(TouchPhase.Ended, 0);
        }
        released = ScreenDrag.movetarget.transform.position.x;
        Frame();
        Assert.True(ScreenDrag.movetarget.transform.position.x < released);
        Finger(TouchPhase.Began, 0);
        // The hold is timed in real time, so the sleep must pass one second.
        System.Threading.Thread.Sleep(1100);
        Frame();
        Vector3 held = ScreenDrag.movetarget.transform.position;
        Finger(TouchPhase.Moved, 100);
        Assert.Equal(held, ScreenDrag.movetarget.transform.position);
        Assert.Equal(8f, ScreenDrag.movetarget.transform.rotation.eulerAngles.y, 3);
        Finger(TouchPhase.Ended, 0);
        Application.platform = platform;
        Object.Destroy(cam);
        Object.Destroy(ScreenDrag.movetarget);
        // A zero-length step after the destroys, so no camera or target is left for the next test.
        FrameLoop.Step(0);
    }
}
