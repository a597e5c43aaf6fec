/*
 * Implements the video sharer on Windows on top of a camera capture component, writing each
 * recording to an AVI file under the persistent data folder. AwakeEx initializes the native
 * capture plugin and looks for one codec, which decides platform support unless an override flag
 * is set. StartRecording builds a time-stamped file name, points the capture at it and starts it;
 * StopRecording stops capture only when not already stopped. The capture and layerManager fields
 * are assigned from outside after service lookup, and the Windows buttons read replayPath and
 * replayName.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using TordeRel;
using TordeRel.Coroutines.CustomCoroutines;
using TordeRel.VideoSharing;
using RenderHeads.Media.AVProMovieCapture;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class WindowsVideoSharer : InitializationBehaviour, IVideoSharer
{
    public event System.Action<bool> RecordingEnabled;
    public event System.Action RecordingStarted;
    public event System.Action RecordingStopped;
    public event System.Action UploadCompleted;

    public bool forceUnsupported = false;	
	public bool forceSupported = false;
    private bool isRecordingEnabled = false;
    private bool codecAvailable = false;
    private bool hasRecording = false;
    public CaptureFromCamera capture;
    public bool isAutomaticRecordingSupported = false;
    /// <summary>
    /// Defaults to Stopped, the enum's zero value, until the first start.
    /// </summary>
    State state;

	public string replayPath { get; private set; }
	public string replayName { get; private set; }

    public LayerManager layerManager;

    bool IVideoSharer.isEnabled
    {
        get
        {
            return true;
        }
    }

    bool IVideoSharer.isRecordingEnabled
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// forceSupported is checked first, so it wins when both overrides are set; otherwise the codec
    /// check from AwakeEx decides.
    /// </summary>
    bool IVideoSharer.isSupportedPlatform
    {
        get
        {
			if (forceSupported) {
				return true;
			}
			if (forceUnsupported) {
				return false;
			}
			return codecAvailable;
        }
    }

    bool IVideoSharer.isAutomaticRecordingSupported
    {
        get
        {
            return isAutomaticRecordingSupported;
        }
    }

    bool IVideoSharer.hasRecording
    {
        get
        {
            return hasRecording;
        }
    }

    bool IVideoSharer.isRecording
    {
        get
        {
            return state == State.Recording;
        }
    }

    bool IVideoSharer.isPaused
    {
        get
        {
            return state == State.Paused;
        }
    }

    bool IVideoSharer.isStopped
    {
        get
        {
            return state == State.Stopped;
        }
    }
    
    protected override IEnumerable AwakeEx()
    {
        yield return WaitAll(base.AwakeEx());

        // Any exception from plugin setup is logged and leaves codecAvailable false, so the
        // platform counts as unsupported unless forced.
        try
        {
            NativePlugin.Init();

            // The search stops at the first codec whose name matches exactly.
            for (int i = 0; i < NativePlugin.GetNumAVIVideoCodecs(); i++)
            {
                if (NativePlugin.GetAVIVideoCodecName(i).Equals("Microsoft Windows Media Video 9"))
                {
                    codecAvailable = true;
                    Debug.Log("\"Microsoft Windows Media Video 9\" codec available.");
                    break;
                }
            }

            if (!codecAvailable)
                Debug.Log("\"Microsoft Windows Media Video 9\" codec NOT available.");
        }
        catch (Exception)
        {
            Debug.LogError(
                "AvPro-Error - Plugin in Plugins Folder? \"-> BuildConfigurator -> PC -> Plugins -> AVPRO -> Apply\"");
        }
    }

    protected override void OnEnableEx()
    {
        base.OnEnableEx();
    }
    
    void IVideoSharer.StartRecording()
    {
        // hasRecording is set before capture starts and is never cleared afterwards.
        hasRecording = true;
        state = State.Recording;
        if (RecordingStarted != null)
        {
            RecordingStarted();
        }
		StringBuilder path = new StringBuilder();
		StringBuilder name = new StringBuilder ();
		path.Append (UnityEngine.Application.persistentDataPath);
		path.Append ("/Replays/");
		name.Append ("BC_Stunts_");
		// Uses the active scene name up to its first underscore; a name without one is used whole.
		name.Append (SceneManager.GetActiveScene ().name.Split ('_')[0]);
		name.Append ("_");
		// Date parts are not zero-padded, so month 3 and minute 7 appear as "3" and "7"; two
		// starts within the same second produce the same name.
		name.Append (DateTime.Now.Year);
		name.Append ("-");
		name.Append (DateTime.Now.Month);
		name.Append ("-");
		name.Append (DateTime.Now.Day);
		name.Append ("_");
		name.Append (DateTime.Now.Hour);
		name.Append ("-");
		name.Append (DateTime.Now.Minute);
		name.Append ("-");
		name.Append (DateTime.Now.Second);
		name.Append (".avi");
		replayName = name.ToString ();
		replayPath = path.ToString () + name.ToString ();
		// The path is given to the capture before StartCapture, and replayPath changes on every
		// start, so the buttons always see the newest file.
		capture._forceFilename = replayPath;
		capture.StartCapture();

        this.SetChanged();
    }

    void IVideoSharer.PauseRecording()
    {

    }

    void IVideoSharer.StopRecording()
	{
		// The guard keeps a repeated stop, such as the stop-then-start in VideoSharing's replay
		// recording, from calling StopCapture or raising RecordingStopped twice.
		if (state != State.Stopped)
		{
			capture.StopCapture();
			if (RecordingStopped != null)
			{
				RecordingStopped ();
			}
		}
		state = State.Stopped;
        SetChanged();
    }

    void IVideoSharer.ShowSharingInterface()
    {
        Debug.Log("LayerManager: " + layerManager);

        // Sharing here means switching the layer manager to the Windows explorer dialog layer;
        // layerManager must be assigned first.
        layerManager.Set("Windows", "WindowsOpenExplorerDialog");

        SetChanged();
    }

    void IVideoSharer.SetMetadata(Dictionary<string, object> data)
    {

    }

    public uint getReplayLength()
    {
        // Seconds encoded so far, as reported by the capture component.
        return capture.TotalEncodedSeconds;
    }

    enum State
    {
        Stopped = 0,
        Recording = 1,
        Paused = 2,
    }
}
