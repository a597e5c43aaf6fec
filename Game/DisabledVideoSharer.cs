/*
 * Video sharer that reports every capability and state flag as false and ignores every command, so
 * code written against the sharer interface keeps working with sharing turned off. Its four events
 * exist only to satisfy the interface and are never raised here, so handlers attached to them
 * never run.
 */
using System.Collections.Generic;
using TordeRel;
using TordeRel.VideoSharing;

public class DisabledVideoSharer : InitializationBehaviour, IVideoSharer
{
    public event System.Action<bool> RecordingEnabled;
    public event System.Action RecordingStarted;
    public event System.Action RecordingStopped;
    public event System.Action UploadCompleted;

    /// <summary>
    /// Explicit interface members, so these answers are reachable only through an IVideoSharer
    /// reference.
    /// </summary>
    bool IVideoSharer.isEnabled
    {
        get
        {
            return false;
        }
    }

    bool IVideoSharer.isRecordingEnabled
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// VideoSharing.Share returns early on this false value, so it never reaches the recording or
    /// replay paths.
    /// </summary>
    bool IVideoSharer.isSupportedPlatform
    {
        get
        {
            return false;
        }
    }

    bool IVideoSharer.hasRecording
    {
        get
        {
            return false;
        }
    }

    bool IVideoSharer.isRecording
    {
        get
        {
            return false;
        }
    }

    bool IVideoSharer.isPaused
    {
        get
        {
            return false;
        }
    }

    bool IVideoSharer.isStopped
    {
        get
        {
            return false;
        }
    }

    bool IVideoSharer.isAutomaticRecordingSupported
    {
        get { return false; }
    }

    /// <summary>
    /// All commands return immediately with no state change, so any order of calls is accepted.
    /// </summary>
    void IVideoSharer.StartRecording()
    {
    }

    void IVideoSharer.PauseRecording()
    {
    }

    void IVideoSharer.StopRecording()
    {
    }

    void IVideoSharer.ShowSharingInterface()
    {
    }

    void IVideoSharer.SetMetadata(Dictionary<string, object> data)
    {
    }
}
