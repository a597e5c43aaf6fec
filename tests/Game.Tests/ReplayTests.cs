/*
 * Exercises replay recording and playback inside the scene host from SceneTest. The first test
 * drives GameObjectTrackRecorder by hand and reads back the keyframes it writes, including
 * precision and rotation encoding and what happens after the object is destroyed. The second
 * checks that ReplayInstanceParents creates its level parent lazily and again after destruction,
 * and finds the GUI parent from its component. The last records a full drive at a fixed interval
 * through the level state machine, then plays it back while pausing, and checks the end event and
 * the cleanup of instances.
 */
using System;
using System.Linq;
using TordeRel;
using TordeRel.Replay;
using TordeRel.Replay.TordeRelReplay;
using TordeRel.Replay.TordeRelReplay.Serialization;
using UnityEngine;
using Xunit;

public class ReplayTests : SceneTest
{
    /// <summary>
    /// Decodes the stored half bits into a float so the asserts can use plain numbers.
    /// </summary>
    static float Half(ProtoBuf.UnityDataTypes.Float16 value) => (float)BitConverter.UInt16BitsToHalf(value.float16);

    [Fact]
    public void ATrackRecorderKeysItsTrackAndStopsOnceItsObjectIsDestroyed()
    {
        var car = new GameObject("Car");
        var track = new GameObjectTrack();
        var recorder = new GameObjectTrackRecorder(car, track, GameObjectTrackPlayer.RecordingOptions.Transform, true);
        // Between 512 and 1024 a half has a step of 0.5, so 1000.25 would not survive in half; the
        // x assert shows x is kept as a full float while y and z are halves.
        car.transform.position = new Vector3(1000.25f, 2, 3);
        recorder.Record(0.5f);
        car.transform.position = new Vector3(1001, 2.5f, -3);
        car.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 0, 1));
        car.transform.localScale = new Vector3(2, 2, 2);
        recorder.Record(1.25f);
        UnityEngine.Object.Destroy(car);
        // Unity carries out Destroy at the end of the frame, so a frame has to pass before the
        // last Record sees the car gone.
        Host.Frame();
        // This call adds no key, which leaves lastKey at 1.25.
        recorder.Record(2);

        Assert.Equal((0.5f, 1.25f), (track.firstKey, track.lastKey));
        var transform = track.transform;
        Assert.Equal(new[] { 0.5f, 1.25f }, transform.positionKeyframes.Select(k => Half(k.time)));
        Assert.Equal(new[] { 1000.25f, 1001 }, transform.positionKeyframes.Select(k => k.x));
        Assert.Equal((2.5f, -3f), (Half(transform.positionKeyframes[1].y), Half(transform.positionKeyframes[1].z)));
        var rotation = transform.rotationKeyframes[1].value;
        // A 90° turn about z is (0, 0, 0.7071, 0.7071); scaled to short, 0.7071 × 32767 ≈ 23170.
        Assert.Equal(new short[] { 0, 0, 23170, 23170 }, new[] { rotation.x, rotation.y, rotation.z, rotation.w });
        Assert.Equal(new[] { 1f, 2f }, transform.scaleKeyframes.Select(k => Half(k.value.y)));
        // The recorder's destroyed object now matches null.
        Assert.True(recorder.HasGameObject(null));
    }

    [Fact]
    public void ReplayInstanceParentsMakesTheLevelParentWhenMissingAndFindsTheGuiParent()
    {
        var level = ReplayInstanceParents.levelInstanceParent;
        Assert.Equal("[LevelReplayInstances]", level.name);
        // The getter hands back the same object while it exists.
        Assert.Same(level, ReplayInstanceParents.levelInstanceParent);
        UnityEngine.Object.Destroy(level);
        Host.Frame();
        // After the old parent is destroyed and a frame passes, the getter makes a new one that
        // can be found by its name.
        var again = ReplayInstanceParents.levelInstanceParent;
        Assert.NotSame(level, again);
        Assert.Same(again, GameObject.Find("[LevelReplayInstances]"));

        // guiInstanceParent is taken from the GuiReplayInstanceParent component, not created.
        var gui = Add<GuiReplayInstanceParent>("Canvas");
        Assert.Same(gui.gameObject, ReplayInstanceParents.guiInstanceParent);
    }

    [Fact]
    public void TheRunIsRecordedAtItsIntervalUntilTheLevelLeavesDriveAndPlayedOverItsSpanMovingItsInstance()
    {
        ReplayRecording recording = null;
        GameObject car = null;
        Host.LoadScene("Level", () =>
        {
            var level = new GameObject("Level", typeof(LevelStateMachine), typeof(DriveModeRun), typeof(ReplayPlayer), typeof(Pauser));
            car = new GameObject("Car");
            car.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 0, 1));
            car.transform.localScale = new Vector3(2, 2, 2);
            recording = level.AddComponent<ReplayRecording>();
            recording.trackedObjects.Add(car);
            recording.recordingInterval = 0.1f;
        });
        Host.Frame();
        var machine = recording.GetComponent<LevelStateMachine>();
        var player = recording.GetComponent<ReplayPlayer>();
        var replayBefore = new Replay[1];
        // Stores what player.replay was when BeforeStarted fired; null there shows the event runs
        // before the new replay is given to the player.
        recording.BeforeStarted += () => replayBefore[0] = player.replay;

        machine.ChangeState(LevelState.Drive);
        var replay = player.replay;
        Assert.Null(replayBefore[0]);
        Assert.NotNull(replay);
        // Sixty frames of 1/60 s give one second of driving with x equal to the frame number, so
        // at a 0.1 s interval roughly 10 or 11 keys result.
        for (int frame = 1; frame <= 60; frame++)
        {
            car.transform.position = new Vector3(frame, 0, 0);
            Host.Frame();
        }
        machine.ChangeState(LevelState.LevelFinish);
        // Running a further second after LevelFinish adds no keys, which the count below depends
        // on.
        Host.Run(1);

        var keys = replay.gameObjectTracks.Single().transform.positionKeyframes;
        Assert.InRange(keys.Count, 10, 11);
        // x equals time × 60, so each key holds the position of the frame at its own time, to 0
        // decimals.
        Assert.All(keys, k => Assert.Equal(Half(k.time) * 60, k.x, 0));
        Assert.Equal(0.1f, replay.recordingInterval);

        int ends = 0;
        player.EndReached += () => ends++;
        player.Play();
        Host.Run(0.45f);
        var instances = ReplayInstanceParents.levelInstanceParent.transform;
        var instance = instances.GetChild(0);
        // After 0.45 s of playback the instance sits exactly at the x of the last key at or before
        // 0.45 s.
        Assert.Equal(keys.Last(k => Half(k.time) <= 0.45f).x, instance.position.x);
        // The recorded 90° turn about z comes back as sin 45° ≈ 0.7071 in z and w, within 1e-4 in
        // sum.
        Assert.Equal((0.7071f, 0.7071f), (instance.rotation.z, instance.rotation.w), (a, b) => Math.Abs(a.Item1 - b.Item1) + Math.Abs(a.Item2 - b.Item2) < 1e-4f);
        Assert.True(instance.localScale == new Vector3(2, 2, 2));
        Host.Run(0.05f);
        // Playback is at 0.5 s here; the pause that follows holds it, so the one second run next
        // does not advance it.
        recording.GetComponent<Pauser>().isPaused = true;
        Assert.True(player.isPaused && !player.isPlaying);
        Host.Run(1);
        recording.GetComponent<Pauser>().isPaused = false;
        // This brings playback to lastKey − 0.05 s (0.5 before the pause plus lastKey − 0.55),
        // still short of the end.
        Host.Run(replay.gameObjectTracks[0].lastKey - 0.55f);
        Assert.Equal(0, ends);
        Host.Run(0.1f);
        // The next 0.1 s passes lastKey, so EndReached fires once and the player is neither
        // playing nor paused.
        Assert.Equal(1, ends);
        Assert.False(player.isPlaying || player.isPaused);
        Assert.Equal(keys.Last().x, instance.position.x);
        player.Stop();
        Host.Frame();
        // Stop removes the instances once a frame has passed.
        Assert.Equal(0, instances.childCount);
    }
}
