/*
 * Coordinates automatic recording of drive runs and on-demand recording of replays through
 * whichever video sharer the service lookup returns. When a drive run starts, recording begins one
 * frame later, and level state transitions out of Drive or LevelFinish stop it. Transitions out of
 * the replay states abort a replay recording in progress. Share either passes the current run's
 * recording to the sharer's interface or, if there is none, plays the replay and records it,
 * stopping a second after it ends and opening the interface on the next Update. The isRecording
 * flag, both coroutine handles and the timer fields are shared across these paths and reset in
 * several places.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeRel;
using TordeRel.Coroutines.CustomCoroutines;
using TordeRel.PlayerPreferences;
using TordeRel.Replay;
using TordeRel.VideoSharing;
using UnityEngine;
using Bool = TordeRel.PlayerPreferences.Bool;
using Debug = UnityEngine.Debug;

public class VideoSharing : InitializationBehaviour
{
    LevelStateMachine levelStateMachine;
    Options options;
    ReplaySavegameStorage replaySavegameStorage;
    IBinding<Level> levelBinding;
    ReplaySavegameLoader replaySavegameLoader;
    Scoring scoring;
    ReplayRecording replayRecording;
    DriveModeRun driveModeRun;
    StuntsTracker stuntsTracker;
    BridgeConstructorApplication bridgeConstructorApplication;

    IReplayPlayer replayPlayer;
    IVideoSharer videoSharer;

    /// <summary>
    /// Non-null while a one-frame-delayed start is pending; StartRecording reuses it instead of
    /// queuing a second start.
    /// </summary>
    CoroutineEx delayedRecordingStart;
    CoroutineEx delayedReplayRecordingStop;
    /// <summary>
    /// Set by both automatic and replay recording; StartRecording returns early while it is true.
    /// </summary>
    private bool isRecording;

    /// <summary>
    /// Null means metadata comes from live scoring; a loaded replay savegame sets it, and the
    /// replay recorder clears it just before it starts.
    /// </summary>
    ReplaySavegame replaySavegameForResult;

    public float recordingDuration { get; private set; }
    public bool isRecordingReplayVideo { get; private set; }

    bool _hasVideoOfCurrentRun;

    public bool hasVideoOfCurrentRun
    {
        get
        {
            return _hasVideoOfCurrentRun;
        }
        private set
        {
            // SetChanged fires only on a real change, so repeated assignments of the same value
            // notify observers once.
            if (_hasVideoOfCurrentRun != value)
            {
                _hasVideoOfCurrentRun = value;
                SetChanged();
            }
        }
    }

    protected override IEnumerable AwakeEx()
    {
        yield return WaitAll(
            base.AwakeEx(),
            GetService(out levelStateMachine),
            GetService(out replayPlayer),
            GetService(out videoSharer),
            GetService(out options),
            GetService(out replaySavegameStorage),
            GetService(out driveModeRun),
            GetService(out levelBinding),
            GetService(out scoring),
            GetService(out replaySavegameLoader),
            GetService(out replayRecording),
            GetService(out stuntsTracker),
            GetService(out bridgeConstructorApplication));

        driveModeRun.Started += StartRecording;
        replayRecording.BeforeStarted += UseScoringResult;
        replaySavegameLoader.Loaded += UseLoadedReplaySavegameResult;
        bridgeConstructorApplication.ApplicationPauseEvent += OnApplicationPaused;
        
        // Drive to LevelFinish is not registered, so a run keeps recording into the finish screen;
        // Share's isRecording check handles that case.
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.Drive, LevelState.Build, StopRecording, -10));
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.Drive, LevelState.Drive, StopRecording, -10));
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.Drive, LevelState.Replay, StopRecording, -10));
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.LevelFinish, LevelState.Drive, StopRecording, -10));
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.LevelFinish, LevelState.Build, StopRecording, -10));
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.LevelFinish, LevelState.LevelFinishReplay, StopRecording, -10));
        // Leaving a replay state only aborts; the abort does nothing unless a replay video is
        // being recorded.
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.Replay, LevelState.Drive, AbortReplayVideoRecording, -10));
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.Replay, LevelState.Build, AbortReplayVideoRecording, -10));
        levelStateMachine.Add(new LevelStateMachineTransitionAction(
            LevelState.LevelFinishReplay, LevelState.LevelFinish, AbortReplayVideoRecording, -10));

        // NaN means no timing has happened yet, so a Time value read before any stop is NaN rather
        // than zero.
        recordingStartTime = float.NaN;
        recordingDuration = float.NaN;

        videoSharer.UploadCompleted += OnUploadCompleted;
    }

    /// <summary>
    /// Cancels a pending start first, then detaches every handler; each reference is null-checked
    /// because AwakeEx may not have assigned it.
    /// </summary>
    protected override void OnDestroyEx()
    {
        StopDelayedRecordingStartCoroutine();

        if (levelStateMachine != null)
        {
            levelStateMachine.Remove(StartRecording);
            levelStateMachine.Remove(StopRecording);
            levelStateMachine.Remove(AbortReplayVideoRecording);
        }

        if (driveModeRun != null)
        {
            driveModeRun.Started -= StartRecording;
        }

        if (replayRecording != null)
        {
            replayRecording.BeforeStarted -= UseScoringResult;
        }

        if (replaySavegameLoader != null)
        {
            replaySavegameLoader.Loaded -= UseLoadedReplaySavegameResult;
        }

        if (videoSharer != null)
        {
            videoSharer.UploadCompleted -= OnUploadCompleted;
        }

        if (bridgeConstructorApplication != null)
        {
            bridgeConstructorApplication.ApplicationPauseEvent -= OnApplicationPaused;
        }

        base.OnDestroyEx();
    }

    void UseScoringResult()
    {
        replaySavegameForResult = null;
    }

    void UseLoadedReplaySavegameResult(ReplaySavegame replaySavegame)
    {
        replaySavegameForResult = replaySavegame;
    }

    protected override void OnEnableEx()
    {
        base.OnEnableEx();

        // Subscribed while enabled and removed again in OnDisableEx.
        replaySavegameStorage.Loaded += OnReplayLoaded;
    }

    protected override void OnDisableEx()
    {
        if (replaySavegameStorage != null)
        {
            replaySavegameStorage.Loaded -= OnReplayLoaded;
        }

        base.OnDisableEx();
    }

    /// <summary>
    /// Any loaded replay makes the current run's video out of date.
    /// </summary>
    void OnReplayLoaded()
    {
        hasVideoOfCurrentRun = false;
    }

    void OnUploadCompleted()
    {
        stuntsTracker.TrackVideoUploadCompleted(levelBinding.Data);

    }

    void StartRecording()
    {
        if (isRecording)
        {
            return;
        }

        // Cleared even when automatic recording is off, so a later Share falls back to recording
        // the replay.
        hasVideoOfCurrentRun = false;

        if (!options.isAutomaticVideoRecordingEnabled.value)
        {
            return;
        }

        if (delayedRecordingStart == null)
        {
            delayedRecordingStart = StartCoroutine(DelayedStartRecording());
        }

        // The timer starts now, one frame before the sharer is told to start.
        StartTimer();

        isRecording = true;
    }

    IEnumerable DelayedStartRecording()
    {
        //We wait a frame so that the state machine can finish initializing to a safe state
        yield return null;

        videoSharer.StartRecording();
        // The video flag turns true only once the sharer has been told to start; a stop before
        // this frame cancels the coroutine and leaves it false.
        hasVideoOfCurrentRun = true;
        delayedRecordingStart = null;

        SetChanged();
    }

    public void StopRecording()
    {
        // Cancels a pending start and clears isRecording even when automatic recording is off;
        // only with it on are the sharer and timer stopped.
        StopDelayedRecordingStartCoroutine();

        if (!options.isAutomaticVideoRecordingEnabled.value)
        {
            return;
        }

        videoSharer.StopRecording();
        StopTimer();

        isRecording = false;
    }

    float recordingStartTime;

    /// <summary>
    /// Example: a start at Time.time 12.0 and a stop at 47.5 give a recordingDuration of 35.5
    /// seconds of scaled game time.
    /// </summary>
    void StartTimer()
    {
        recordingStartTime = Time.time;
    }

    void StopTimer()
    {
        recordingDuration = Time.time - recordingStartTime;
    }

    void StopDelayedRecordingStartCoroutine()
    {
        // Any cancel also ends the recording state, so callers need not clear isRecording
        // themselves.
        isRecording = false;

        if (delayedRecordingStart != null)
        {
            delayedRecordingStart.Stop();
            delayedRecordingStart = null;
        }
    }

    void AbortReplayVideoRecording()
    {
        isRecording = false;

        StopDelayedRecordingStartCoroutine();

        // Stops the coroutine that would end recording a second after the replay, stops the sharer
        // now, and unhooks the end handler so a later replay end cannot restart that sequence.
        if (isRecordingReplayVideo)
        {
            if (delayedReplayRecordingStop != null)
            {
                delayedReplayRecordingStop.Stop();
                delayedReplayRecordingStop = null;
            }

            videoSharer.StopRecording();

            replayPlayer.EndReached -= OnEndReached;

            hasVideoOfCurrentRun = false;
            isRecordingReplayVideo = false;

            SetChanged();
        }
    }

    public void Share()
    {
        StopDelayedRecordingStartCoroutine();

        // Nothing happens past cancelling a pending start unless the platform is supported and
        // recording is enabled.
        if (!videoSharer.isSupportedPlatform || !videoSharer.isRecordingEnabled)
        {
            return;
        }

        // The existing recording is used only when this class and the sharer both say one exists.
        if (hasVideoOfCurrentRun && videoSharer.hasRecording)
        {
            // A run still being recorded, as on the level-finish screen, is timed as it stops.
            if (videoSharer.isRecording)
            {
                StopTimer();
            }
            videoSharer.StopRecording();

            SetMetadata();

            videoSharer.ShowSharingInterface();
        }
        else
        {
            RecordVideoOfReplay();
        }
    }

    /// <summary>
    /// The level key joins package and level index; for example package 2, level 5 gives "2-5".
    /// </summary>
    void SetMetadata()
    {
        int score;
        DateTime recordDate;
        // A loaded replay supplies its own score and file write time; otherwise the live total
        // score and the current time are used.
        if (replaySavegameForResult == null)
        {
            score = scoring.totalScore;
            recordDate = DateTime.Now.ToLocalTime();
        }
        else
        {
            score = replaySavegameForResult.score;
            recordDate = replaySavegameForResult.lastWriteTime.ToLocalTime();
        }

        var level = levelBinding.Data;
        videoSharer.SetMetadata(new Dictionary<string, object>
        {
            {"Level", level.levelPackage.index + "-" + level.index},
            {"Score", score},
            {"Time", recordingDuration},
            {"Date", recordDate.ToString()}
        });
    }

    void RecordVideoOfReplay()
    {
        // Setting isRecording keeps a drive-start StartRecording from running while the replay is
        // being recorded.
        isRecording = true;
        StartTimer();

        isRecordingReplayVideo = true;
        hasVideoOfCurrentRun = false;

        // Playback is stopped first, then Play is called once the sharer has restarted.
        if (replayPlayer.isPlaying || replayPlayer.isPaused)
        {
            replayPlayer.Stop();
        }

        // Stopping before starting ends any automatic recording still running, so the new file
        // holds only the replay.
        videoSharer.StopRecording();
        videoSharer.StartRecording();

        // The end handler is attached before Play so the end of this playback is caught.
        replayPlayer.EndReached += OnEndReached;
        replayPlayer.Play();

        SetChanged();
    }

    void OnEndReached()
    {
        // Unsubscribes at once so the delayed stop runs once per replay.
        replayPlayer.EndReached -= OnEndReached;

        delayedReplayRecordingStop = StartCoroutine(DelayStoppingReplayRecording());
    }

    IEnumerable DelayStoppingReplayRecording()
    {
        // Recording continues for one second after the replay ends.
        yield return new WaitForSeconds(1.0f);
        videoSharer.StopRecording();

        hasVideoOfCurrentRun = true;
        isRecordingReplayVideo = false;
        delayedReplayRecordingStop = null;
        StopTimer();

        SetChanged();

        if (videoSharer.hasRecording)
        {
            SetMetadata();

            // The sharing interface is opened by Update on a later frame instead of from this
            // coroutine.
            showSharingInterface = true;
        }

        isRecording = false;
    }

    private void OnApplicationPaused(bool isPaused)
    {
        // Pause goes to the sharer's pause; on resume, StartRecording is called only when the
        // sharer reports itself paused.
        if (isPaused && videoSharer.isRecording)
        {
            videoSharer.PauseRecording();
        }
        else if (!isPaused && videoSharer.isPaused)
        {
            videoSharer.StartRecording();
        }
    }

    bool showSharingInterface;

    void Update()
    {
        // One-shot flag set when a replay video finishes; clearing it shows the interface once per
        // request.
        if (showSharingInterface)
        {
            videoSharer.ShowSharingInterface();

            showSharingInterface = false;
        }
    }
}
