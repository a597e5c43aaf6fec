// Stand-in for the UnityReplayKit plugin (the native iOS ReplayKit recorder wrapper): the OS answers
// each call on a later frame through the Started, Stopped and Discarded callbacks, and the preview
// it would show is logged.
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
    public event Action Discarded;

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

    /// <summary>The OS answers the calls of a frame in the next one.</summary>
    void Update()
    {
        for (int count = answers.Count; count > 0; count--)
            answers.Dequeue()();
    }

    public void StartRecording()
    {
        answers.Enqueue(() =>
        {
            if (IsRecording)
                return;
            IsRecording = true;
            Started?.Invoke();
        });
    }

    public void StopRecording()
    {
        answers.Enqueue(Stop);
    }

    /// <summary>Stopping when not recording is an error the OS answers with no callback.</summary>
    void Stop()
    {
        if (!IsRecording)
            return;
        IsRecording = false;
        Stopped?.Invoke();
    }

    public void Discard()
    {
        answers.Enqueue(() =>
        {
            IsRecording = false;
            Discarded?.Invoke();
        });
    }

    public void StopRecordingAndShowPreview()
    {
        answers.Enqueue(() =>
        {
            Stop();
            Debug.Log("ReplayKit: preview shown");
        });
    }

    public void ShowPreview()
    {
        Debug.Log("ReplayKit: preview shown");
    }
}
