/*
 * Connects the Windows video sharer to the camera capture component, its audio capture and the
 * layer manager once all four services have resolved. It then sets up capture from a player
 * preference and the camera's shape. The lookups have to finish before any of the assignments,
 * because the sharer's StartRecording and ShowSharingInterface later use the capture and layer
 * manager references stored here.
 */
using System.Collections;
using TordeRel;
using TordeRel.PlayerPreferences;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Bool = TordeRel.PlayerPreferences.Bool;

public class AVProMovieCaptureVideoSharerProvider : InitializationBehaviour
{
    public float ScreenWidth = 800;
    
    RenderHeads.Media.AVProMovieCapture.CaptureFromCamera capture;
    WindowsVideoSharer windowsVideoSharer;
    LayerManager layerManager;
    RenderHeads.Media.AVProMovieCapture.UnityAudioCapture audioCapture;

    protected override IEnumerable AwakeEx()
    {
        yield return WaitAll(
            base.AwakeEx(),
            GetService(out capture),
            GetService(out windowsVideoSharer),
            GetService(out layerManager),
            GetService(out audioCapture));

        // The sharer has no lookups of its own for these, so it relies on this assignment before
        // any recording or sharing call.
        windowsVideoSharer.capture = capture;
        windowsVideoSharer.layerManager = layerManager;
        capture._audioCapture = audioCapture;

        // Reads a stored player preference, with true given as its default.
        capture._isRealTime = new Bool("isRealtimeReplayRecordingEnabled", true).value;
        // Caps output width at ScreenWidth and keeps the camera's aspect; for example, 800 with an
        // aspect of 16/9 gives a height of 450.
        capture._maxVideoSize = new Vector2(ScreenWidth, ScreenWidth / GetComponent<Camera>().aspect);

        if (windowsVideoSharer.capture != null)
        {
            windowsVideoSharer.capture.enabled = true;
        }

        if (audioCapture != null)
        {
            audioCapture.enabled = true;
        }

        Debug.Log("Windows Movie Sharer" +
                  "\n  IsSupported: " + (windowsVideoSharer.capture != null && !windowsVideoSharer.forceUnsupported ? "True" : "False"));

    }
}
