/*
 * Connects the UnityReplayKit singleton to the IVideoSharer interface. While the component is
 * enabled, it listens to the kit's Started, Stopped and Discarded events. It mirrors those events
 * in a local state and a hasRecording flag, re-raises them as its own events and calls SetChanged.
 * Interface calls pass through to the kit. The local state changes mostly when the kit's events
 * arrive, not when a call is made.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TordeRel.VideoSharing;


public class ReplayKitVideoSharer : InitializationBehaviour, IVideoSharer
{
	#region IVideoSharer Members

	private enum State { Stopped, Recording, Paused };

	public event Action<bool> RecordingEnabled;
	public event Action RecordingStarted;
	public event Action RecordingStopped;
	public event Action RecordingDiscarded;
	public event Action UploadCompleted;
	// ReSharper disable once FieldCanBeMadeReadOnly.Local
	public bool isAutomaticRecordingSupported = true;

	bool IVideoSharer.isEnabled    {
		get
		{
			return true;
		}
	}
	bool IVideoSharer.isRecordingEnabled => isRecordingEnabled;
	bool IVideoSharer.isSupportedPlatform {
		get
		{
			Debug.Log("UNity Replay Kit instance is " + UnityReplayKit.Instance);
			return UnityReplayKit.Instance.IsReplayKitAvailable;
		}
	}
	bool IVideoSharer.isAutomaticRecordingSupported => isAutomaticRecordingSupported;

	/// <summary>
	/// True from the first Started event until a Discarded event; stopping keeps it true.
	/// </summary>
	bool IVideoSharer.hasRecording => hasRecording;

	bool IVideoSharer.isRecording => UnityReplayKit.Instance.IsRecording;

	bool IVideoSharer.isPaused => state == State.Paused;

	bool IVideoSharer.isStopped => state == State.Stopped;

	#endregion

	private bool isRecordingEnabled;
	private bool hasRecording;
	private State state;

	protected override void OnEnableEx ()
	{
		base.OnEnableEx ();
		if (UnityReplayKit.Instance != null) {
			UnityReplayKit.Instance.Started += OnRecordingStarted;
			UnityReplayKit.Instance.Stopped += OnRecordingStopped;
			UnityReplayKit.Instance.Discarded += OnRecordingDiscarded;
			// Availability is read only here, when the component is enabled and an instance
			// exists.
			isRecordingEnabled = UnityReplayKit.Instance.IsReplayKitAvailable;
		}
	}

	protected override void OnDisableEx ()
	{
		base.OnDisableEx ();
		if (UnityReplayKit.Instance != null) {
			UnityReplayKit.Instance.Started -= OnRecordingStarted;
			UnityReplayKit.Instance.Stopped -= OnRecordingStopped;
			// Removing the handlers keeps a disabled component from reacting to kit events.
			UnityReplayKit.Instance.Discarded -= OnRecordingDiscarded;
		}
	}

	private void OnRecordingStarted ()
	{
		hasRecording = true;
		state = State.Recording;
		Debug.Log ("--------------------------------------------Replaykit has started recording: IsRecording = " + UnityReplayKit.Instance.IsRecording);
		if (RecordingStarted != null) {
			RecordingStarted ();
		}
		SetChanged ();
	}

	private void OnRecordingStopped ()
	{
		// Sets Stopped whatever the previous state was, so a Paused state set by PauseRecording
		// does not survive this event.
		state = State.Stopped;
		Debug.Log ("--------------------------------------------Replaykit has stopped recording: IsRecording = " + UnityReplayKit.Instance.IsRecording);
		if (RecordingStopped != null) {
			RecordingStopped ();
		}
		SetChanged ();
	}

	private void OnRecordingDiscarded ()
	{
		state = State.Stopped;
		if (RecordingDiscarded != null) {
			// Listeners are notified before hasRecording is cleared, so during the callback it
			// still reads true.
			RecordingDiscarded ();
		}
		hasRecording = false;
		SetChanged ();
	}



	#region IVideoSharer impl


	void IVideoSharer.StartRecording ()
	{
		// The state becomes Recording only when the kit raises Started, so repeated calls before
		// that each reach the kit.
		if (state == State.Stopped) {
			Debug.Log ("---------------------------------------------------StartRecording called");
			UnityReplayKit.Instance.StartRecording ();
		}
	}

	void IVideoSharer.PauseRecording ()
	{
		// The state is marked Paused before the kit is asked to stop.
		state = State.Paused;
		UnityReplayKit.Instance.StopRecording ();
	}

	void IVideoSharer.StopRecording ()
	{
		Debug.Log ("--------------------------------------------------------StartRecording called");
		UnityReplayKit.Instance.StopRecording ();
	}

	void IVideoSharer.ShowSharingInterface ()
	{
		Debug.Log ("SHOW SHARING INTERFACE: " + state);
		// While a recording is live or paused, the kit stops it and shows the preview; otherwise
		// it only shows the preview.
		if (state == State.Recording || state == State.Paused) {
			Debug.Log ("STOPRECORDING AND SHOW PREVIEW!");
			UnityReplayKit.Instance.StopRecordingAndShowPreview ();
		} else {
			UnityReplayKit.Instance.ShowPreview ();
		}
	}

	void IVideoSharer.SetMetadata (Dictionary<string, object> data)
	{

	}


	#endregion
}
