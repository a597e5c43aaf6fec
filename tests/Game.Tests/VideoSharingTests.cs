/*
 * Tests VideoSharing, which starts, pauses and stops an IVideoSharer as the level state machine
 * moves between drive, build, finish and replay, and which shares a recording with the run's
 * metadata. Each test calls Level to build a scene with the services VideoSharing relies on, a car
 * tracked by the replay and a chosen sharer; LoggingSharer records its calls, while
 * DummyVideoSharer shows a GUI dialog titled Dialog. SavedReplay writes a replay file for the
 * loader. The constructor clears PlayerPrefs, points persistent data at a temp folder and captures
 * Unity log messages into log, which Dispose stops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TordeRel;
using TordeRel.Replay;
using TordeRel.Replay.TordeRelReplay.Serialization;
using TordeRel.VideoSharing;
using UnityEngine;
using Xunit;

public class VideoSharingTests : SceneTest, IDisposable
{
    /// <summary>A platform's sharer as far as VideoSharing sees it: it keeps the calls and the metadata.</summary>
    class LoggingSharer : MonoBehaviour, IVideoSharer
    {
        public List<string> calls = new List<string>();
        public Dictionary<string, object> metadata;
        /// <summary>
        /// has stays true after a stop, so a finished recording still counts as available.
        /// </summary>
        bool recording, paused, has;
        public event Action UploadCompleted;
        bool IVideoSharer.isEnabled => true;
        bool IVideoSharer.isRecordingEnabled => true;
        bool IVideoSharer.isSupportedPlatform => true;
        bool IVideoSharer.hasRecording => has;
        bool IVideoSharer.isRecording => recording;
        bool IVideoSharer.isPaused => paused;
        /// <summary>
        /// Stopped means neither recording nor paused.
        /// </summary>
        bool IVideoSharer.isStopped => !recording && !paused;
        bool IVideoSharer.isAutomaticRecordingSupported => true;
        void IVideoSharer.StartRecording() { calls.Add("Start"); recording = has = true; paused = false; }
        void IVideoSharer.PauseRecording() { calls.Add("Pause"); recording = false; paused = true; }
        void IVideoSharer.StopRecording() { calls.Add("Stop"); recording = paused = false; }
        void IVideoSharer.ShowSharingInterface() { calls.Add("Show"); }
        void IVideoSharer.SetMetadata(Dictionary<string, object> data) { metadata = data; }
    }

    /// <summary>
    /// Matched against Host.guiControls to tell whether the dummy sharer's dialog is open.
    /// </summary>
    const string Dialog = "Dummy Video Sharer";
    readonly List<string> log = new List<string>();
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "VideoSharingTests");
    LevelStateMachine machine;
    VideoSharing sharing;

    public VideoSharingTests()
    {
        // Clears prefs such as AutomaticVideoRecording that an earlier test may have set.
        PlayerPrefs.DeleteAll();
        Host.persistentDataPath = dataPath;
        Application.logMessageReceived += Log;
    }

    public void Dispose()
    {
        // The log event is static, so without unsubscribing this fixture would keep receiving
        // messages from later tests.
        Application.logMessageReceived -= Log;
    }

    void Log(string message, string trace, LogType type)
    {
        log.Add(message);
    }

    /// <summary>A level scene with its services, a car that the replay tracks, and the sharer.</summary>
    T Level<T>() where T : Component
    {
        return (T)Level(typeof(T));
    }

    Component Level(Type sharerType)
    {
        Component sharer = null;
        Host.LoadScene("Level", () =>
        {
            // The UnityReplayKit object is what the ReplayKit sharer test reads its log messages
            // from.
            new GameObject("ReplayKit", typeof(UnityReplayKit));
            var level = new GameObject("Level", typeof(LevelStateMachine), typeof(DriveModeRun), typeof(Scoring), typeof(Options),
                typeof(StuntsTracker), typeof(BridgeConstructorApplication), typeof(ReplayPlayer), typeof(ReplaySavegameStorage), typeof(ReplaySavegameLoader));
            var binding = level.AddComponent<LevelBinding>();
            // Package 2 and level 5 are what appear as "2-5" in the metadata and in the analytics
            // message.
            binding.levelPackageIndex = 2;
            binding.levelIndex = 5;
            level.AddComponent<ReplayRecording>().trackedObjects.Add(new GameObject("Car"));
            sharer = level.AddComponent(sharerType);
            sharing = level.AddComponent<VideoSharing>();
            machine = level.GetComponent<LevelStateMachine>();
        });
        Host.Frame();
        return sharer;
    }

    /// <summary>Saves a replay of the given length as the game's replay savegames are, and returns its savegame.</summary>
    ReplaySavegame SavedReplay(float length, int score, DateTime written)
    {
        // The file name matches the savegame id "saved" returned below, so the loader finds it
        // under Replays.
        Directory.CreateDirectory(Path.Combine(dataPath, "Replays"));
        using (var stream = File.Create(Path.Combine(dataPath, "Replays", "saved")))
            new BridgeConstructorSerializer().Serialize(stream, new Replay { gameObjectTracks = new List<GameObjectTrack> { new GameObjectTrack { firstKey = 0, lastKey = length } } });
        return new ReplaySavegame(new SerializedReplaySavegame { id = "saved", score = score, lastWriteTimeTicks = written.Ticks });
    }

    [Fact]
    public void TheRunIsRecordedAndItsVideoSharedWithTheRunsMetadata()
    {
        var sharer = Level<LoggingSharer>();
        machine.ChangeState(LevelState.Drive);
        // Entering Drive does not start recording at once; the start comes a frame later.
        Assert.Empty(sharer.calls);
        Host.Frame();
        Assert.Equal(new[] { "Start" }, sharer.calls);

        var scoring = sharing.GetComponent<Scoring>();
        scoring.Add(new Backflip { score = 300 });
        scoring.Add(new GreenStar { score = 50 });
        Host.Run(2);
        machine.ChangeState(LevelState.Build);
        // Two seconds of running plus one 1/60 s frame, compared to 3 decimals.
        Assert.Equal(2 + 1 / 60f, sharing.recordingDuration, 3);

        sharing.Share();
        // One Stop comes from leaving Drive and another from Share before it shows the interface.
        Assert.Equal(new[] { "Start", "Stop", "Stop", "Show" }, sharer.calls);
        Assert.Equal("2-5", sharer.metadata["Level"]);
        Assert.Equal(350, sharer.metadata["Score"]);
        Assert.Equal(sharing.recordingDuration, sharer.metadata["Time"]);
        // The date is written as text close to now, so it has to parse to within the last five
        // seconds.
        Assert.InRange(DateTime.Parse((string)sharer.metadata["Date"]), DateTime.Now.AddSeconds(-5), DateTime.Now);
    }

    [Fact]
    public void WithoutAVideoShareRecordsTheReplayAndShowsTheInterfaceASecondAfterItsEnd()
    {
        // Turns off automatic recording, so the drive is not recorded and Share has to record the
        // replay instead.
        PlayerPrefs.SetInt("AutomaticVideoRecording", 0);
        IVideoSharer video = Level<DummyVideoSharer>();
        var player = sharing.GetComponent<ReplayPlayer>();
        machine.ChangeState(LevelState.Drive);
        Host.Run(2);
        machine.ChangeState(LevelState.LevelFinish);
        Assert.False(video.isRecording);

        sharing.Share();
        Assert.True(video.isRecording && sharing.isRecordingReplayVideo && player.isPlaying);
        // The replay lasts about 2 s, so by now playback is over but the video is still recording.
        Host.Run(2.05f);
        Assert.False(player.isPlaying);
        Assert.True(video.isRecording);
        Host.Run(0.9f);
        // 2.95 s after Share there is no dialog yet; by 3.1 s there is, about a second after the
        // replay ended.
        Assert.DoesNotContain(Dialog, Host.guiControls);
        Host.Run(0.15f);
        Assert.Contains(Dialog, Host.guiControls);
        Assert.False(video.isRecording || sharing.isRecordingReplayVideo);
        Assert.True(sharing.hasVideoOfCurrentRun);
    }

    [Fact]
    public void ALoadedReplaySavegamesScoreAndDateGoIntoTheMetadata()
    {
        var sharer = Level<LoggingSharer>();
        machine.ChangeState(LevelState.Drive);
        Host.Frame();
        machine.ChangeState(LevelState.Replay);
        var written = new DateTime(2020, 5, 4, 3, 2, 1, DateTimeKind.Utc);
        sharing.GetComponent<ReplaySavegameLoader>().Load(SavedReplay(1.5f, 4321, written));
        // Loading a savegame means the recorded video is no longer of the current run.
        Assert.False(sharing.hasVideoOfCurrentRun);

        sharing.Share();
        Host.Run(2.4f);
        // At 2.4 s the 1.5 s replay has ended but the recording is still going; the Stop and Show
        // come by 2.6 s.
        Assert.Equal(new[] { "Start", "Stop", "Stop", "Start" }, sharer.calls);
        Host.Run(0.2f);
        Assert.Equal(new[] { "Start", "Stop", "Stop", "Start", "Stop", "Show" }, sharer.calls);
        Assert.Equal(4321, sharer.metadata["Score"]);
        // The savegame's write time is shown in local time, formatted with ToString.
        Assert.Equal(written.ToLocalTime().ToString(), sharer.metadata["Date"]);
    }

    [Fact]
    public void ShareOnTheLevelFinishScreenStopsTheRunsRecordingAndTimesIt()
    {
        var sharer = Level<LoggingSharer>();
        machine.ChangeState(LevelState.Drive);
        Host.Run(2);
        machine.ChangeState(LevelState.LevelFinish);

        sharing.Share();
        // Leaving Drive for LevelFinish does not stop the recording; Share stops it once and then
        // shows.
        Assert.Equal(new[] { "Start", "Stop", "Show" }, sharer.calls);
        Assert.Equal(2, (float)sharer.metadata["Time"], 3);
    }

    [Fact]
    public void AnApplicationPausePausesTheRecordingAndResumesIt()
    {
        var sharer = Level<LoggingSharer>();
        machine.ChangeState(LevelState.Drive);
        Host.Frame();
        Host.Pause(true);
        Host.Pause(false);
        machine.ChangeState(LevelState.Build);
        Host.Pause(true);
        Host.Pause(false);
        // The pause during Drive pauses and then restarts the recording; in Build nothing is
        // recording, so pausing there adds no calls.
        Assert.Equal(new[] { "Start", "Pause", "Start", "Stop" }, sharer.calls);
    }

    [Fact]
    public void TheDummysDialogSharesAndTheUploadIsTrackedWithTheLevel()
    {
        IVideoSharer video = Level<DummyVideoSharer>();
        machine.ChangeState(LevelState.Drive);
        Host.Frame();
        Assert.True(video.isRecording);
        machine.ChangeState(LevelState.Build);
        Assert.True(video.isStopped && video.hasRecording);

        sharing.Share();
        Host.Frame();
        Assert.Contains(Dialog, Host.guiControls);
        // Closing the dialog hides it without sharing; choosing Share then completes the upload
        // and logs the analytics event with the level.
        Host.ClickGui("Close");
        Host.Run(2 / 60f);
        Assert.DoesNotContain(Dialog, Host.guiControls);
        sharing.Share();
        Host.Frame();
        Host.ClickGui("Share");
        Host.Run(2 / 60f);
        Assert.DoesNotContain(Dialog, Host.guiControls);
        Assert.Contains("Analytics: VideoUploadCompleted Level=2-5", log);
    }

    [Theory]
    [InlineData(typeof(DummyVideoSharer), "isRecordingEnabled")]
    [InlineData(typeof(DummyVideoSharer), "isSupportedPlatform")]
    [InlineData(typeof(DisabledVideoSharer), null)]
    public void ShareDoesNothingWhenTheSharerCannotRecordOrShare(Type sharerType, string offField)
    {
        var sharer = Level(sharerType);
        // Switches the dummy's capability off by reflection before the run.
        if (offField != null)
            Host.SetField(sharer, offField, false);
        machine.ChangeState(LevelState.Drive);
        Host.Frame();
        machine.ChangeState(LevelState.Build);

        sharing.Share();
        Assert.False(sharing.isRecordingReplayVideo || sharing.GetComponent<ReplayPlayer>().isPlaying);
        Host.Frame();
        Assert.DoesNotContain(Dialog, Host.guiControls);
    }

    [Fact]
    public void TheReplayKitSharerFollowsTheRecorderAndStopsBeforeItsPreviewOnlyWhenActive()
    {
        var kit = Level<ReplayKitVideoSharer>();
        IVideoSharer video = kit;
        machine.ChangeState(LevelState.Drive);
        Host.Frame();
        // The kit sharer follows the recorder a frame behind, so it is still stopped one frame
        // after Drive starts.
        Assert.True(video.isStopped);
        Host.Frame();
        Assert.True(video.isRecording && video.hasRecording && !video.isStopped);

        // Clears the log so only the calls below are compared.
        log.Clear();
        video.ShowSharingInterface();
        Host.Frame();
        // While recording, showing stops and previews; when already stopped, it only previews.
        video.ShowSharingInterface();
        Host.Frame();
        Assert.True(video.isStopped && video.hasRecording);

        video.StartRecording();
        Host.Frame();
        // Pausing the application stops the kit's recording and leaves the sharer paused.
        Host.Pause(true);
        Assert.True(video.isPaused);
        video.ShowSharingInterface();
        Host.Frame();
        Assert.True(video.isStopped && video.hasRecording);
        Assert.Equal(new[] { "StopRecordingAndShowPreview", "ShowPreview", "StartRecording", "StopRecording", "StopRecordingAndShowPreview" },
            log.Where(m => m.StartsWith("UnityReplayKit.")).Select(m => m.Substring(15)));
    }

    [Fact]
    public void ARepeatedRunStartIsIgnoredAndASecondStopIsHarmless()
    {
        var sharer = Level<LoggingSharer>();
        machine.ChangeState(LevelState.Drive);
        Host.Run(1);
        // Going through StartDrive back to Drive does not start a second recording, so both
        // seconds are timed together and there is only one Start.
        machine.ChangeState(LevelState.StartDrive);
        machine.ChangeState(LevelState.Drive);
        Host.Run(1);
        machine.ChangeState(LevelState.Build);
        Assert.Equal(2, sharing.recordingDuration, 3);

        sharing.StopRecording();
        sharing.Share();
        // The extra StopRecording adds a third Stop without breaking the Share that follows.
        Assert.Equal(new[] { "Start", "Stop", "Stop", "Stop", "Show" }, sharer.calls);
    }

    [Fact]
    public void LeavingReplayAbortsOnlyAReplayRecording()
    {
        IVideoSharer video = Level<DummyVideoSharer>();
        machine.ChangeState(LevelState.Drive);
        Host.Run(1);
        // Entering and leaving Replay without loading anything keeps the video of the current run.
        machine.ChangeState(LevelState.Replay);
        machine.ChangeState(LevelState.Build);
        Assert.True(sharing.hasVideoOfCurrentRun);

        machine.ChangeState(LevelState.Replay);
        sharing.GetComponent<ReplaySavegameLoader>().Load(SavedReplay(0.5f, 1, DateTime.UtcNow));
        sharing.Share();
        Assert.True(video.isRecording);
        machine.ChangeState(LevelState.Build);
        // Leaving Replay while its video is recording aborts that recording and drops the
        // current-run video as well.
        Assert.False(video.isRecording || sharing.isRecordingReplayVideo || sharing.hasVideoOfCurrentRun);
        Host.Run(2);
        // The aborted recording never brings up the dialog, even after the replay's length has
        // passed.
        Assert.DoesNotContain(Dialog, Host.guiControls);
    }
}
