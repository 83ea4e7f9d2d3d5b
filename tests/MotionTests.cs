/*
 * Tests camera orbit, move input and wheel spin in a BuilderScene after one frame. The camera is
 * expected to stay 7 from BuilderScene.CameraTarget, with its pitch clamped.
 */
using UnityEngine;
using Xunit;

public class MotionTests
{
    private readonly BuilderScene scene = new BuilderScene();

    public MotionTests()
    {
        Host.Frame();
    }

    private void AssertCameraAt(float pitch, float yaw)
    {
        var view = scene.Camera.transform;
        Assert.Equal(7f, Vector3.Distance(view.position, BuilderScene.CameraTarget), 3);
        Assert.Equal(pitch, view.eulerAngles.x, 3);
        Assert.Equal(yaw, view.eulerAngles.y, 3);
    }

    [Fact]
    public void CameraOrbitsSevenFromItsTargetWithThePitchClamped()
    {
        BuilderScene.Tap(scene.Rotate, new Vector2(-450f, 0f));
        AssertCameraAt(0f, 90f);
        // Pitch 0 and yaw 90 face +x, so at (-7, 3, 0) the camera sits 7 behind a target at (0, 3,
        // 0).
        Assert.Equal(0f, Vector3.Distance(scene.Camera.transform.position, new Vector3(-7f, 3f, 0f)), 3);

        for (int i = 0; i < 4; i++) BuilderScene.Tap(scene.Rotate, new Vector2(0f, 50f));
        AssertCameraAt(25f, 90f);

        for (int i = 0; i < 8; i++) BuilderScene.Tap(scene.Rotate, new Vector2(0f, -50f));
        // Eight taps down from 25 end at 335, which is -25 read back in 0..360, so the pitch is
        // held between -25 and 25.
        AssertCameraAt(335f, 90f);
    }

    [Fact]
    public void MoveInputReachesTheAnimatorUntilReleased()
    {
        scene.Move.Press(new Vector2(0.5f, -1f));
        Host.Frame();
        Assert.Equal(0.5f, scene.Animator.GetFloat("x"));
        Assert.Equal(-1f, scene.Animator.GetFloat("y"));

        scene.Move.Release();
        Host.Frame();
        Assert.Equal(0f, scene.Animator.GetFloat("x"));
        Assert.Equal(0f, scene.Animator.GetFloat("y"));
    }

    [Fact]
    public void WheelTurnsByTheDistanceItMoves()
    {
        Assert.Equal(0.0, scene.WheelTurn, 3);

        scene.Wheel.transform.position += new Vector3(0.5f, 0f, 0f);
        Host.Frame();
        // The circumference is π × 0.8 ≈ 2.513, so moving 0.5 turns the wheel 0.5 / 2.513 × 360 ≈
        // 71.6 degrees.
        Assert.Equal(0.5 / (System.Math.PI * 0.8) * 360.0, scene.WheelTurn, 3);
    }
}
