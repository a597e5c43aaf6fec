// Stand-in for the AVPro Movie Capture plugin's camera capture and audio capture components (a
// renderer and encoder). Nothing is rendered or encoded: a capture writes a placeholder file at the
// forced file name and counts the frames of video it would have encoded.
using System;
using System.IO;
using UnityEngine;

namespace RenderHeads.Media.AVProMovieCapture
{
    public class CaptureFromCamera : MonoBehaviour
    {
        /// <summary>The plugin's default frame rate.</summary>
        const uint FrameRate = 30;

        public string _forceFilename;
        public bool _isRealTime = true;
        public Vector2 _maxVideoSize;
        public UnityAudioCapture _audioCapture;

        bool capturing;
        double encodedFrames;

        public uint TotalEncodedSeconds
        {
            get { return (uint)Math.Round(encodedFrames) / FrameRate; }
        }

        /// <summary>Creates the capture file (and its folder) and starts encoding frames.</summary>
        public bool StartCapture()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_forceFilename));
            File.WriteAllText(_forceFilename, "");
            encodedFrames = 0;
            capturing = true;
            return true;
        }

        /// <summary>
        /// In real time the frames at the capture rate that cover the time that passed are encoded,
        /// otherwise the game runs at the capture rate and each rendered frame is one frame of video.
        /// </summary>
        void LateUpdate()
        {
            if (capturing)
                encodedFrames += _isRealTime ? Time.unscaledDeltaTime * FrameRate : 1;
        }

        /// <summary>Finishes the capture file with a description of what was captured.</summary>
        public void StopCapture(bool skipPendingFrames = false)
        {
            if (!capturing)
                return;
            capturing = false;
            File.WriteAllText(_forceFilename, "AVPro Movie Capture stand-in: " + TotalEncodedSeconds + " s, at most "
                + _maxVideoSize.x + "x" + _maxVideoSize.y + ", real time " + _isRealTime + ", audio " + (_audioCapture != null) + "\n");
        }
    }

    public class UnityAudioCapture : MonoBehaviour
    {
    }
}
