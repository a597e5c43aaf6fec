/*
 * Builds a level scene in code and checks how the camera pans, coasts, zooms, keeps to its region,
 * and switches mover with the level state. LoadLevel adds the state machine, bridge, input mask,
 * gestures, vehicles, checkpoints, joints, main camera and the three camera movers, then runs one
 * frame and enters Build. Each test feeds touches, wheel, keys or platform through Host and steps
 * frames, or seconds with Run. It then reads the pan from movement.GetCameraPos and the zoom from
 * view.planeSpaceZoom, with expected values derived from startFactor.
 */
using System;
using System.Linq;
using OldFingerGestures;
using TordeRel;
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    LevelStateMachine level;
    CameraMovement movement;
    ViewCamera view;
    BridgeController bridge;
    FingerGesturesInputMask mask;
    CameraMover[] movers;

    /// <summary>Plane units per screen pixel at the level's start zoom of 20.</summary>
    static readonly float startFactor = Mathf.Tan(30 * Mathf.Deg2Rad) * 20 / 540;

    /// <summary>
    /// A level in Build. World x: vehicle start -20, checkpoint -100, grounded joint 30, loose joint
    /// 200; top 40, bottom -20. Its camera looks at the world origin from z = 40 (plane zoom 20).
    /// In plane space (x mirrored, halved) the region is x -15..50, y -10..20, with the offsets
    /// +10 and +5 on x: -5..55.
    /// </summary>
    void LoadLevel(Action extra = null)
    {
        // extra runs last inside the scene build, so it can find and move any object added above
        // before the first frame.
        Host.LoadScene("Level", () =>
        {
            level = Add<LevelStateMachine>("Level");
            bridge = Add<BridgeController>("Bridge");
            Add<JointMover>("JointMover");
            mask = Add<FingerGesturesInputMask>("InputMask");
            Add<FingerGestures>("FingerGestures");
            Add<FrameRate>("FrameRate");
            Add<Vehicles>("Vehicles").transform.position = new Vector3(-20, 0, 0);
            Add<Checkpoints>("Checkpoints");
            Add<Checkpoint>("Finish").transform.position = new Vector3(-100, 5, 0);
            new GameObject("LevelTop").transform.position = new Vector3(0, 40, 0);
            new GameObject("LevelBottom").transform.position = new Vector3(0, -20, 0);
            var anchor = Add<BridgeJoint>("Anchor");
            anchor.transform.position = new Vector3(30, 0, 0);
            Host.SetField(anchor, "grounded", true);
            Add<BridgeJoint>("Joint").transform.position = new Vector3(200, 0, 0);
            var camera = Add<Camera>("Main Camera");
            camera.tag = "MainCamera";
            // Turned 180° about y and placed at z = 40, the camera faces the origin with world +x
            // toward the screen's left, which is why plane x is the mirrored world x.
            camera.transform.rotation = Quaternion.Euler(0, 180, 0);
            camera.transform.position = new Vector3(0, 0, 40);
            view = camera.gameObject.AddComponent<ViewCamera>();
            movers = new CameraMover[] { Add<BuildCameraMover>("BuildCamera"), Add<DriveCameraMover>("DriveCamera"), Add<ReplayCameraMover>("ReplayCamera") };
            movement = Add<CameraMovement>("Camera");
            extra?.Invoke();
        });
        Host.Frame();
        level.ChangeState(LevelState.Build);
    }

    static Touch Finger(int id, float x, float dx, TouchPhase phase = TouchPhase.Moved)
    {
        // Every finger sits at y = 540 with no vertical delta, so drags and pinches are horizontal
        // only and the camera's y should not move.
        return new Touch { fingerId = id, position = new Vector2(x, 540), deltaPosition = new Vector2(dx, 0), phase = phase };
    }

    /// <summary>One frame with these touches, then the fingers lift.</summary>
    static void Touches(params Touch[] touches)
    {
        Host.touches = touches;
        Host.Frame();
        Host.touches = new Touch[0];
        Host.Frame();
    }

    [Fact]
    public void MoverFollowsTheLevelStateAndATwoFingerDragPansWithInertia()
    {
        LoadLevel();
        Assert.Equal(new[] { true, false, false }, movers.Select(m => m.isEnabled));

        // Both fingers move 10 pixels left, so plane x rises at once by 10 × startFactor ≈ 0.214
        // and keeps drifting after the lift.
        Touches(Finger(0, 900, -10), Finger(1, 1000, -10));
        Assert.Equal(10 * startFactor, movement.GetCameraPos().x, 3);
        Host.Run(1);
        float coasted = movement.GetCameraPos().x;
        Assert.True(coasted > 3, "coasts on after the drag");
        Host.Run(5);
        float stopped = movement.GetCameraPos().x;
        // After six seconds the drift has stopped between 6 and 8 units, and one more second must
        // not move it by a hundredth.
        Assert.InRange(stopped, 6, 8);
        Host.Run(1);
        Assert.Equal(stopped, movement.GetCameraPos().x, 2);
        Assert.Equal(0, movement.GetCameraPos().y, 3);

        level.ChangeState(LevelState.Drive);
        Assert.Equal(new[] { false, true, false }, movers.Select(m => m.isEnabled));
        level.ChangeState(LevelState.Replay);
        Assert.Equal(new[] { false, false, true }, movers.Select(m => m.isEnabled));
        level.ChangeState(LevelState.Build);
        Assert.Equal(new[] { true, false, false }, movers.Select(m => m.isEnabled));
    }

    [Fact]
    public void ASlowTwoFingerDragAddsUpUntilItPans()
    {
        LoadLevel();
        Host.touches = new[] { Finger(0, 900, 0, TouchPhase.Began), Finger(1, 1000, 0, TouchPhase.Began) };
        Host.Frame();
        for (int i = 1; i <= 10; i++)
        {
            Host.touches = new[] { Finger(0, 900 - i, -1), Finger(1, 1000 - i, -1) };
            Host.Frame();
        }
        Host.touches = new[] { Finger(0, 890, 0, TouchPhase.Stationary), Finger(1, 990, 0, TouchPhase.Stationary) };
        Host.Frame();
        // Ten one-pixel steps total the same 10 pixels as the single drag, so no small step is
        // lost; the last frame keeps the fingers down, so no coasting is added.
        Assert.Equal(10 * startFactor, movement.GetCameraPos().x, 3);
    }

    [Fact]
    public void JointHandleScalesFromZoomedInToZoomedOutAcrossTheZoomRange()
    {
        Transform handle = null;
        LoadLevel(() => handle = Add<JointHandleScaler>("Handle").transform);
        // The scale is linear from 1 at zoom 7 to 2.5 at zoom 60; at the start zoom it is 1 + 1.5
        // × (20 − 7) / (60 − 7) ≈ 1.368.
        Assert.Equal(1 + 1.5f * 13 / 53, handle.localScale.x, 3);

        for (int i = 0; i < 10; i++)
            movement.ZoomOut();
        Host.Frame();
        Assert.Equal(2.5f, handle.localScale.x, 3);

        for (int i = 0; i < 10; i++)
            movement.ZoomIn();
        Host.Frame();
        Assert.Equal(1, handle.localScale.x, 3);
    }

    [Fact]
    public void PinJointsToggleShowsInBuildWithTheCheatGuiAndFlipsPinAllJoints()
    {
        // pinAllJoints is static and outlives the test, so it is saved here and restored in
        // finally.
        bool pinned = BridgeJoint.pinAllJoints;
        try
        {
            Host.LoadScene("Level", () =>
            {
                level = Add<LevelStateMachine>("Level");
                Add<Cheat>("Cheat");
                Add<JointsPinner>("Pinner");
            });
            level.ChangeState(LevelState.Build);
            Host.Frame();
            Assert.Empty(Host.guiControls);

            Host.SetKey(KeyCode.C, true);
            Host.Frame();
            Host.SetKey(KeyCode.C, false);
            Assert.Equal(new[] { "Pin Joints" }, Host.guiControls);
            Host.ClickGui("Pin Joints");
            Host.Frame();
            Assert.Equal(!pinned, BridgeJoint.pinAllJoints);

            // In Simulate the toggle is gone, so the click finds no control and the flag keeps its
            // flipped value.
            level.ChangeState(LevelState.Simulate);
            Host.ClickGui("Pin Joints");
            Host.Frame();
            Assert.Empty(Host.guiControls);
            Assert.Equal(!pinned, BridgeJoint.pinAllJoints);
        }
        finally
        {
            BridgeJoint.pinAllJoints = pinned;
        }
    }

    [Fact]
    public void HideInSimulationObjectsHideInSimulateAndDriveAndShowInBuild()
    {
        Renderer flag = null, ground = null;
        Host.LoadScene("Level", () =>
        {
            level = Add<LevelStateMachine>("Level");
            Add<EditModeObjectVisibility>("EditMode");
            flag = Add<Renderer>("Flag");
            flag.tag = "HideInSimulation";
            ground = Add<Renderer>("Ground");
        });
        Host.Frame();

        foreach (var state in new[] { LevelState.Build, LevelState.Simulate, LevelState.Build, LevelState.Drive, LevelState.Build })
        {
            // The flag starts each round in the opposite state, so the assertion shows that
            // ChangeState itself set it; the untagged ground is never hidden.
            flag.enabled = state != LevelState.Build;
            level.ChangeState(state);
            Assert.Equal(state == LevelState.Build, flag.enabled);
            Assert.True(ground.enabled);
        }
    }

    [Theory]
    [InlineData("Vehicles", -5, 155)]
    [InlineData("Finish", -5, 155)]
    [InlineData("Anchor", 20, 155)]
    [InlineData("Joint", -5, 55)]
    public void RegionSpansStartCheckpointsAndGroundedJointsWithItsOffsets(string movedLeft, float xMin, float xMax)
    {
        // World x −300 halves and mirrors to plane x 150. Moving Anchor leaves vehicles 10 and
        // finish 50 as the other bounds, so the region is 10..150, or 20..155 with the offsets. A
        // moved loose Joint does not count, which leaves −5..55.
        LoadLevel(() => GameObject.Find(movedLeft).transform.position = new Vector3(-300, 0, 0));

        // Scrolling far past the region on both axes clamps the camera to its corners; y has no
        // offset, since top 40 and bottom −20 halve to 20 and −10.
        movement.ScrollCamera(new Vector2(1000, 1000));
        Host.Frame();
        Assert.Equal(xMax, movement.GetCameraPos().x, 3);
        Assert.Equal(20, movement.GetCameraPos().y, 3);
        movement.ScrollCamera(new Vector2(-2000, -2000));
        Host.Frame();
        Assert.Equal(xMin, movement.GetCameraPos().x, 3);
        Assert.Equal(-10, movement.GetCameraPos().y, 3);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TwoFingerDragDoesNotPanOverTheGuiOrWhileAJointIsHeld(bool overGui)
    {
        LoadLevel();
        // 15 / startFactor ≈ 701.5 pixels left of centre gives x ≈ 258.5, which lies over the
        // grounded joint at plane x −15 while the camera is at 0.
        float x = 960 - 15 / startFactor;
        if (overGui)
            mask.guiScreenRects = new[] { new Rect(0, 0, 400, 1080) };
        else
        {
            // One finger lands on the joint a frame ahead, so the two-finger drag that follows
            // happens while a joint is held.
            Host.touches = new[] { Finger(0, x, 0, TouchPhase.Began) };
            Host.Frame();
        }

        Touches(Finger(0, x, -10), Finger(1, x + 100, -10));
        Host.Run(1);
        Assert.Equal(0, movement.GetCameraPos().x, 3);
    }

    /// <summary>
    /// On the desktop the wheel zooms even while placing; on Android placing stops the wheel. A
    /// pinch zooms on iPhone unless placing, and never on Windows.
    /// </summary>
    [Theory]
    [InlineData(RuntimePlatform.WindowsPlayer, true, true, true)]
    [InlineData(RuntimePlatform.Android, true, false, true)]
    [InlineData(RuntimePlatform.Android, true, true, false)]
    [InlineData(RuntimePlatform.IPhonePlayer, false, false, true)]
    [InlineData(RuntimePlatform.IPhonePlayer, false, true, false)]
    [InlineData(RuntimePlatform.WindowsPlayer, false, false, false)]
    public void WheelZoomsButNotWhilePlacingOnTouchAndPinchZoomsOnlyOnTouch(RuntimePlatform platform, bool wheel, bool placing, bool zooms)
    {
        LoadLevel();
        Host.platform = platform;
        bridge.isPlacingElement = placing;
        if (wheel)
        {
            Host.mouseScrollDelta = new Vector2(0, 1);
            Host.Frame();
        }
        else
            Touches(Finger(0, 800, -20), Finger(1, 1120, 20));
        Host.Frame();
        // A wheel step is 1.5 and a pinch that spreads the fingers by 40 pixels is 40 × 0.05 = 2,
        // each scaled by 1 + startFactor ≈ 1.0214. That gives ≈ 18.468 for the wheel and ≈ 17.957
        // for the pinch.
        float step = (wheel ? 1.5f : 40 * 0.05f) * (1 + startFactor);
        Assert.Equal(zooms ? 20 - step : 20, view.planeSpaceZoom, 3);
    }

    [Fact]
    public void ZoomInAndOutStepAndStayWithinTheRange()
    {
        LoadLevel();
        movement.ZoomOut();
        Host.Frame();
        // One ZoomOut step is 6 × (1 + startFactor) ≈ 6.128, so 20 becomes ≈ 26.128; ten more
        // clamp at 60, and twenty ZoomIn steps clamp at 7.
        Assert.Equal(20 + 6 * (1 + startFactor), view.planeSpaceZoom, 3);

        for (int i = 0; i < 10; i++)
            movement.ZoomOut();
        Host.Frame();
        Assert.Equal(60, view.planeSpaceZoom, 3);
        for (int i = 0; i < 20; i++)
            movement.ZoomIn();
        Host.Frame();
        Assert.Equal(7, view.planeSpaceZoom, 3);
    }
}
