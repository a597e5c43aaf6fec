// Stand-in for the UnityReplayKit plugin (the native iOS ReplayKit recorder wrapper): each call is
// logged, and the OS answers it on the next frame through the Started and Stopped callbacks.
// Nothing here discards a recording, so Discarded, which the game listens to, is never raised.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnityReplayKit : MonoBehaviour
{
    /// <summary>Whether the device has ReplayKit; the host sets it as the device's OS would.</summary>
    public static bool isAvailableOnDevice = true;

    public static UnityReplayKit Instance { get; private set; }

    public event Action Started;
    public event Action Stopped;
#pragma warning disable CS0067
    public event Action Discarded;
#pragma warning restore CS0067

    readonly Queue<Action> answers = new Queue<Action>();

    public bool IsReplayKitAvailable
    {
        get { return isAvailableOnDevice; }
    }

    public bool IsRecording { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Update()
    {
        for (int count = answers.Count; count > 0; count--)
            answers.Dequeue()();
    }

    void Call(string name, Action answer)
    {
        Debug.Log("UnityReplayKit." + name);
        answers.Enqueue(answer);
    }

    /// <summary>A device without ReplayKit refuses with no callback.</summary>
    public void StartRecording()
    {
        Call("StartRecording", () =>
        {
            if (IsRecording || !isAvailableOnDevice)
                return;
            IsRecording = true;
            Started?.Invoke();
        });
    }

    public void StopRecording()
    {
        Call("StopRecording", Stop);
    }

    /// <summary>Stopping when not recording is an error that the OS answers with no callback.</summary>
    void Stop()
    {
        if (!IsRecording)
            return;
        IsRecording = false;
        Stopped?.Invoke();
    }

    /// <summary>The preview of the recording is the OS's sharing view.</summary>
    public void StopRecordingAndShowPreview()
    {
        Call("StopRecordingAndShowPreview", Stop);
    }

    public void ShowPreview()
    {
        Call("ShowPreview", () => { });
    }
}
