/*
 * Simulates a video sharer in memory: starting and stopping only flip flags, raise the matching
 * events and mark the object changed, with no capture behind them. Asking for the sharing
 * interface sets a flag that makes OnGUI draw a panel of the current flags with Close and Share
 * buttons. Share raises UploadCompleted as if an upload had finished. The recording-enabled and
 * supported-platform answers come from inspector fields, so either branch of VideoSharing.Share
 * can be tried.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordeRel;
using TordeRel.VideoSharing;
using UnityEngine;

public class DummyVideoSharer : InitializationBehaviour, IVideoSharer
{
    public event System.Action<bool> RecordingEnabled;
    public event System.Action RecordingStarted;
    public event System.Action RecordingStopped;
    public event System.Action UploadCompleted;

    /// <summary>
    /// The interface getters return these fields directly, so editing them in the inspector changes
    /// what callers see.
    /// </summary>
    [SerializeField]
    public bool isRecordingEnabled = true;
    [SerializeField]
    public bool isSupportedPlatform = true;
    /// <summary>
    /// Serialized so a scene can begin with a recording already present; StartRecording sets it and
    /// nothing here clears it.
    /// </summary>
    [SerializeField]
    private bool hasRecording = false;
    private bool isSharingInterfaceVisible = false;
    private bool isRecording = false;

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
            return this.isRecordingEnabled;
        }
    }

    bool IVideoSharer.isSupportedPlatform
    {
        get
        {
            return this.isSupportedPlatform;
        }
    }

    bool IVideoSharer.hasRecording
    {
        get
        {
            return this.hasRecording;
        }
    }

    bool IVideoSharer.isRecording
    {
        get
        {
            return this.isRecording;
        }
    }

    bool IVideoSharer.isPaused
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Stopped is simply the inverse of isRecording, since pausing is not tracked and isPaused is
    /// always false.
    /// </summary>
    bool IVideoSharer.isStopped
    {
        get
        {
            return !isRecording;
        }
    }

    bool IVideoSharer.isAutomaticRecordingSupported
    {
        get { return true; }
    }

    protected override IEnumerable AwakeEx()
    {
        yield return base.AwakeEx();
    }

    /// <summary>
    /// hasRecording stays true after a later stop, so a following Share finds the last recording.
    /// </summary>
    void IVideoSharer.StartRecording()
    {
        this.hasRecording = true;
        this.isRecording = true;
        if (RecordingStarted != null)
        {
            RecordingStarted();
        }
        this.SetChanged();
    }

    void IVideoSharer.PauseRecording()
    {

    }

    void IVideoSharer.StopRecording()
    {
        this.isRecording = false;
        if (RecordingStopped != null)
        {
            RecordingStopped();
        }
        this.SetChanged();
    }

    /// <summary>
    /// Only raises the flag; the panel is drawn by OnGUI on the following GUI passes until Close or
    /// Share hides it.
    /// </summary>
    void IVideoSharer.ShowSharingInterface()
    {
        this.isSharingInterfaceVisible = true;
        this.SetChanged();
    }

    void IVideoSharer.SetMetadata(Dictionary<string, object> data)
    {

    }

    void OnGUI()
    {
        if (!this.isSharingInterfaceVisible)
        {
            return;
        }

        GUILayout.Box("Dummy Video Sharer");

        // The results of these toggles are discarded, so they only display the values and clicks
        // do not change them.
        GUILayout.Toggle(this.hasRecording, "hasRecording");
        GUILayout.Toggle(this.isRecordingEnabled, "isRecordingEnabled");
        GUILayout.Toggle(this.isSupportedPlatform, "isSupportedPlatform");
        GUILayout.Toggle(this.isRecording, "isRecording");

        if (GUILayout.Button("Close"))
        {
            this.isSharingInterfaceVisible = false;
        }

        // Raising UploadCompleted here lets VideoSharing report a finished upload, then the panel
        // hides.
        if (GUILayout.Button("Share"))
        {
            if (UploadCompleted != null)
            {
                UploadCompleted();
            }

            this.isSharingInterfaceVisible = false;
        }
    }
}
