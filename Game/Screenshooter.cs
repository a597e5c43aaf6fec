/*
 * Keeps screenshot settings editable in the Unity inspector (target resolutions, a shoot toggle, a
 * pause-after-shot flag, an output directory and a filename prefix) alongside camera,
 * canvas-scaler and camera-mover references.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using TordeRel;

public class Screenshooter : InitializationBehaviour {

    private Camera[] cameras;
    private CanvasScaler[] canvasScalers;
    private CameraMover[] cameraMovers;
    private AttachSkyToMainCam attachSkyToMainCam;

    /// <summary>
    /// Serializable so that each width and height pair shows up in the inspector array.
    /// </summary>
    [Serializable]
    public class Resolution {
        public int width;
        public int height;
    }
    [SerializeField]
    private Resolution[] resolutions;

    [SerializeField]
    private bool shoot;
    [SerializeField]
    private bool pauseAfterShot;
    [SerializeField]
    private string directory = "Screenshots";
    private bool isShooting;
    [SerializeField]
    private string prefix = "Screenshot";
}
