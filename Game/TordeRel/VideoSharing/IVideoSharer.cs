/*
 * Contract each platform's sharer implements: state flags that callers check before acting,
 * recording controls, a sharing interface to show, and metadata to attach; UploadCompleted reports
 * a finished upload.
 */
using System;
using System.Collections.Generic;

namespace TordeRel.VideoSharing
{
	/// <summary>
	/// A platform's video recorder and sharer.
	/// </summary>
	public interface IVideoSharer
	{
		event Action UploadCompleted;

		bool isEnabled { get; }
		bool isRecordingEnabled { get; }
		bool isSupportedPlatform { get; }
		bool hasRecording { get; }
		bool isRecording { get; }
		bool isPaused { get; }
		bool isStopped { get; }
		bool isAutomaticRecordingSupported { get; }

		void StartRecording();
		void PauseRecording();
		void StopRecording();
		void ShowSharingInterface();
		void SetMetadata(Dictionary<string, object> data);
	}
}
