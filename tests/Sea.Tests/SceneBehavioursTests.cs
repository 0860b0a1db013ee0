/*
 * Frame-driven tests for four scene components. Each test builds GameObjects, adds a component,
 * advances time with FrameLoop.Step and checks transforms, callbacks or active state. Each test
 * then destroys what it made and steps zero seconds, so the queued destroys finish before the next
 * test in the shared collection.
 */
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process, so these tests run one after another,
// in one collection with the other tests that set the screen.
[Collection("Scene")]
public class SceneBehavioursTests
{
    /// <summary>
    /// Euler angles come back between 0 and 360, so this maps them to the signed range; 358.5
    /// becomes -1.5, which the bounds accept.
    /// </summary>
    static float Signed(float degrees) { return degrees > 180 ? degrees - 360 : degrees; }

    [Fact]
    public void ShipBobbleRocksWithinItsAmplitude()
    {
        GameObject ship = new GameObject("ship");
        ShipBobble bobble = ship.AddComponent<ShipBobble>();
        bobble.speed = 1;
        bool moved = false;
        for (int i = 0; i < 60; i++) {
            FrameLoop.Step(0.1f);
            Vector3 e = ship.transform.localEulerAngles;
            // At every one of the 60 samples the angles must stay within ±1.5 degrees on x and ±3
            // on z, with a small float tolerance.
            Assert.InRange(Signed(e.x), -1.5f - 1e-3f, 1.5f + 1e-3f);
            Assert.InRange(Signed(e.z), -3f - 1e-3f, 3f + 1e-3f);
            // One frame away from zero proves the ship rocks at all; the bounds alone would pass
            // for a ship that never moves.
            moved |= e != Vector3.zero;
        }
        Assert.True(moved);
        Object.Destroy(ship);
        FrameLoop.Step(0);
    }

    [Fact]
    public void RotationAroundSelfOrbitsItsTargetUntilStopped()
    {
        GameObject target = new GameObject("target");
        GameObject forward = new GameObject("forward");
        GameObject backward = new GameObject("backward");
        // Both start 20 units along x from the target at the origin, so one 1-second step at 90
        // degrees per second is a quarter turn, to z -20 for forward and z 20 for backward.
        forward.transform.position = backward.transform.position = new Vector3(20, 0, 0);
        RotationAroundSelf a = forward.AddComponent<RotationAroundSelf>();
        RotationAroundSelf b = backward.AddComponent<RotationAroundSelf>();
        a.target = b.target = target.transform;
        a.speed = b.speed = 90;
        a.play(true);
        b.play(false);
        FrameLoop.Step(1);
        Assert.True(Vector3.Distance(forward.transform.position, new Vector3(0, 0, -20)) < 1e-3f);
        Assert.True(Vector3.Distance(backward.transform.position, new Vector3(0, 0, 20)) < 1e-3f);
        a.stop();
        FrameLoop.Step(1);
        Assert.True(Vector3.Distance(forward.transform.position, new Vector3(0, 0, -20)) < 1e-3f);
        Object.Destroy(target); Object.Destroy(forward); Object.Destroy(backward);
        FrameLoop.Step(0);
    }

    [Fact]
    public void CannonballCallsBackOnceWhenItDropsBelowTheSea()
    {
        GameObject go = new GameObject("ball");
        CannonballRgb ball = go.AddComponent<CannonballRgb>();
        ball.smokeEmitter.minEmission = 10;
        go.SetActiveRecursively(false);
        int calls = 0;
        object landed = null;
        // fire must reactivate the object deactivated just above; the callback counts its calls
        // and keeps its argument, so the test can check a single call with the ball itself.
        ball.fire(3, p => { calls++; landed = p; });
        Assert.True(go.active);
        FrameLoop.Step(0.25f);
        // After 0.25 s maxEmission must read 7.5 against a minEmission of 10, to two decimal
        // places.
        Assert.Equal(7.5f, ball.smokeEmitter.maxEmission, 2);
        Assert.Equal(0, calls);
        go.transform.position = new Vector3(0, -1, 0);
        FrameLoop.Step(0.1f);
        FrameLoop.Step(0.1f);
        Assert.Equal(1, calls);
        Assert.Same(ball, landed);
        Assert.False(go.active);
        Object.Destroy(go);
        FrameLoop.Step(0);
    }

    [Fact]
    public void RepositionForMouseMovesToTheHitPointOnTheWater()
    {
        Screen.width = 200;
        Screen.height = 100;
        GameObject cam = new GameObject("camera");
        cam.AddComponent<Camera>().orthographicSize = 5;
        cam.transform.position = new Vector3(0, 10, 0);
        cam.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
        GameObject sea = new GameObject("sea");
        sea.AddComponent<BoxCollider>().size = new Vector3(4, 1, 4);
        GameObject marker = new GameObject("marker");
        marker.transform.localPosition = new Vector3(7, 0, 7);
        marker.AddComponent<RepositionForMouse>();

        // A release over empty water misses every collider: the marker stays.
        Click(new Vector3(10, 10, 0));
        Assert.Equal(new Vector3(7, 0, 7), marker.transform.localPosition);

        // The screen's centre looks straight down at the box; its top is at y 0.5, flattened to 0.
        Click(new Vector3(110, 50, 0));
        // Orthographic size 5 over a 100-pixel height gives 0.1 units per pixel, so a click 10
        // pixels right of centre hits at x 1, with y flattened to 0.
        Assert.True(Vector3.Distance(marker.transform.localPosition, new Vector3(1, 0, 0)) < 1e-3f);
        Object.Destroy(cam); Object.Destroy(sea); Object.Destroy(marker);
        FrameLoop.Step(0);
    }

    /// <summary>
    /// Press and release fall in separate steps, so a component acting on release first sees a
    /// frame with the button down.
    /// </summary>
    static void Click(Vector3 at)
    {
        Input.mousePosition = at;
        Input.SetMouseButton(0, true);
        FrameLoop.Step(0.03f);
        Input.SetMouseButton(0, false);
        FrameLoop.Step(0.03f);
    }
}
