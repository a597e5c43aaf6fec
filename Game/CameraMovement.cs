/*
 * Routes camera input from gestures, zoom calls and pans to whichever camera mover suits the
 * current level state. AwakeEx first resolves its services, then registers level-state transitions
 * that switch the active mover among the build, drive and replay movers. It also copies zoom
 * limits, region offsets, deceleration and a camera region taken from scene positions into each
 * mover. Two-finger drags add up in dragInputPanOffset, and Update turns that pixel offset into
 * world units using the field of view and plane-space zoom before scrolling the active mover.
 * activeCameraMover stays null until one of the registered transitions fires.
 */
using TordeRel;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


[RequireComponent(typeof(GestureReceiver))]
public class CameraMovement : InitializationBehaviour
{
	/// <summary>
	/// Scales the pinch delta, which is negated before it reaches ZoomCamera.
	/// </summary>
	public float pinchZoomFactor = 0.05f;
	public float scrollWheelZoomFactor = 1.5f;

	public float keyboardZoomSpeed = 1.0f;
	/// <summary>
	/// ZoomIn passes this negated and ZoomOut passes it as is, before ZoomCamera scales it.
	/// </summary>
	public float zoomStep = 6.0f;

	/// <summary>
	/// ZoomCamera multiplies by constant + screenToWorld * exponential; with both at 1 and a factor
	/// of 0.05, a zoomStep of 6 becomes 6 * 1.05 = 6.3.
	/// </summary>
	public float exponentialZoomFactor = 1f;
	public float constantZoomFactor = 1f;

    /// <summary>
    /// Border-scroll speed grows by this much per second while the cursor sits at an edge, and its
    /// magnitude is capped at MaxScrollingSpeed.
    /// </summary>
    public float MouseBorderScrollingAcceleration = 1.0f;
    public float MaxScrollingSpeed = 1.0f;
    public float keyboardScrollingSpeed = 1.0f;
	public float exponentialScrollFactor = 1f;
	public float constantScrollFactor = 1f;

	/// <summary>
	/// When false, PanCamera drops drag deltas; it is hidden in the inspector, so code sets it.
	/// </summary>
	[HideInInspector]
	public bool cameraPanEnabled = true;

	[Tooltip("Added to the derived left boundary of the camera region.")]
	[SerializeField] float leftRegionOffset = 10;
	[Tooltip("Added to the derived right boundary of the camera region.")]
	[SerializeField] float rightRegionOffset = 5f;

	[Tooltip("Limits camera movement to the region.")]
	[SerializeField] bool limitCameraMovement = true;

	[Range(0,1)]
	[Tooltip ("Higher means faster deceleration")]
	[SerializeField] float decelerationRate = 0.85f;

	private BridgeController bridgeController;
    private JointMover jointMover;
    private FingerGesturesInputMask inputMask;
    private LevelStateMachine levelStateMachine;
	private ViewCamera viewCamera;
	private BuildCameraMover buildCameraMover;
	private DriveCameraMover driveCameraMover;
	private ReplayCameraMover replayCameraMover;
	private FrameRate frameRate;
	private Vehicles vehicles;
	private Checkpoints checkpoints;

	private Vector2 planeSpaceOffset;

	private ICameraMover _activeCameraMover = null;

	/// <summary>
	/// The setter disables the outgoing mover and enables the new one, so only one mover is enabled
	/// through this property; assigning the current mover again disables it and then re-enables it.
	/// </summary>
	private ICameraMover activeCameraMover
	{
		get
		{ 
			return _activeCameraMover;
		}

		set
		{
			if (activeCameraMover != null)
			{
				activeCameraMover.isEnabled = false;
			}

			_activeCameraMover = value;

			if (activeCameraMover != null)
			{
				activeCameraMover.isEnabled = true;
			}
		}
	}

	/// <summary>
	/// Copied into every mover by SetupCameraMover; planeSpaceZoomRange exposes them as (min, max).
	/// </summary>
	[SerializeField] protected float minimalPlaneSpaceZoom = 7f;
	[SerializeField] protected float maximalPlaneSpaceZoom = 60f;

	public Vector2 planeSpaceZoomRange
	{ get { return new Vector2(minimalPlaneSpaceZoom, maximalPlaneSpaceZoom); } }
		
	/// <summary>
	/// Transitions and mover setup must wait for WaitAll, because they use the mover fields, and
	/// GetCameraRegion reads checkpoints and vehicles.
	/// </summary>
	protected override System.Collections.IEnumerable AwakeEx()
	{
		yield return InitializationBehaviour.WaitAll(
			base.AwakeEx(),
			GetService<BridgeController> (out bridgeController),
            GetService<JointMover> (out jointMover),
            GetService<FingerGesturesInputMask>(out inputMask),
			GetService<LevelStateMachine> (out levelStateMachine),
			GetService<BuildCameraMover> (out buildCameraMover),
			GetService<DriveCameraMover> (out driveCameraMover),
			GetService<ReplayCameraMover> (out replayCameraMover),
			GetService<ViewCamera> (out viewCamera),
			GetService<FrameRate> (out frameRate),
			GetService<Vehicles>(out vehicles),
			GetService<Checkpoints>(out checkpoints));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.StartBuild, LevelState.Build, SetBuildCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Drive, LevelState.Build, SetBuildCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.LevelFinish, LevelState.Build, SetBuildCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Replay, LevelState.Build, SetBuildCameraMover));
		// Drive to Drive is registered too, so re-entering Drive selects the drive mover again.
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Drive, LevelState.Drive, SetDriveCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.StartDrive, LevelState.Drive, SetDriveCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Build, LevelState.Drive, SetDriveCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.LevelFinish, LevelState.Drive, SetDriveCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Replay, LevelState.Drive, SetDriveCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.StartReplay, LevelState.Replay, SetReplayCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Build, LevelState.Replay, SetReplayCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.Drive, LevelState.Replay, SetReplayCameraMover));
		levelStateMachine.Add(new LevelStateMachineTransitionAction(LevelState.LevelFinish, LevelState.LevelFinishReplay, SetReplayCameraMover));


		SetupCameraMover(buildCameraMover);
		SetupCameraMover(driveCameraMover);
		SetupCameraMover(replayCameraMover);
	}



	public Vector2 GetCameraPos()
	{
		return BridgeController.WorldToPlaneCoord(_GetCameraTargetOnPlane());
	}

	/// <summary>
	/// Finds where the camera's forward ray meets the z = 0 plane; for a camera at (2,3,-10) facing
	/// (0,0,1), moveVector is (0,0,-10) and the result is (2,3,0). It falls back to the origin
	/// without a main camera.
	/// </summary>
	Vector3 _GetCameraTargetOnPlane()
	{
		if (Camera.main == null)
		{
			return new Vector3(0, 0, 0);
		}

		// (pos.z) - ray.z*n = 0, n = (pos.z) / ray.z
		Vector3 camPos = Camera.main.transform.position;
		Vector3 camForward = _GetCameraForwardVector ();
		Vector3 moveVector = camForward * ((Camera.main.transform.position.z) / camForward.z);
		return camPos - moveVector;
	}

	Vector3 _GetCameraForwardVector ()
	{
		if (Camera.main == null)
		{
			return new Vector3(0, 0, -1);
		}
		return Camera.main.transform.forward;
	}

	public Vector2 getScrollDelta(Vector2 absoluteOffset)
	{
		return _activeCameraMover.GetCameraScrollDelta(absoluteOffset);
	}

	protected Vector2 _CurrentMouseBorderScrolling = new Vector2(0,0);
    /// <summary>
    /// Pixel-space pan that builds up from drag deltas and is subtracted, so the view moves against
    /// the finger; Update uses it up.
    /// </summary>
    private Vector2 dragInputPanOffset = new Vector2(0, 0);

    /// <summary>
    /// Settings are copied before the region is assigned, and UpdateCameraRegion runs last so the
    /// mover works from the finished region.
    /// </summary>
    void SetupCameraMover(CameraMover cameraMover)
	{
		cameraMover.minimalPlaneSpaceZoom = minimalPlaneSpaceZoom;
		cameraMover.maximalPlaneSpaceZoom = maximalPlaneSpaceZoom;
		cameraMover.leftRegionOffset = leftRegionOffset;
		cameraMover.rightRegionOffset = rightRegionOffset;
		cameraMover.limitCameraMovement = limitCameraMovement;
		cameraMover.decelerationRate = decelerationRate;

		// With the default offsets, a region spanning x 0..100 becomes 10..105.
		Rect cameraRegion = this.GetCameraRegion();
		cameraRegion.xMin += leftRegionOffset;
		cameraRegion.xMax += rightRegionOffset;
		cameraMover.predefinedCameraRegion = cameraRegion;
		cameraMover.UpdateCameraRegion();
	}

	protected override void OnDestroyEx()
	{
		// The null check covers destruction before AwakeEx obtained the state machine.
		if (levelStateMachine != null)
		{
			levelStateMachine.Remove(SetBuildCameraMover);
			levelStateMachine.Remove(SetDriveCameraMover);
			levelStateMachine.Remove(SetReplayCameraMover);
		}

		base.OnDestroyEx();
	}

	Rect GetCameraRegion()
	{
		GameObject top = GameObject.Find("LevelTop");
		GameObject bottom = GameObject.Find("LevelBottom");

		// The horizontal extent covers the vehicle start, every checkpoint and every grounded
		// joint; the start position is always present, so Min and Max never see an empty sequence.
		var checkpointXPositions = checkpoints.GetCheckpoints ()
			.Select (ch => ch.transform.position.x);
		var groundedJointXPositions = GameObject.FindObjectsOfType (typeof(BridgeJoint))
			.Cast<BridgeJoint> ()
			.Where (j => j.Grounded)
			.Select (j => j.transform.position.x);

		float[] horizontalPositions = new []{ vehicles.vehicleStartPosition.x }
		  .Concat (checkpointXPositions)
			.Concat (groundedJointXPositions)
			.ToArray ();
		float rX = horizontalPositions.Max ();
		float lX = horizontalPositions.Min ();

		// The vertical extent comes from the scene objects named LevelTop and LevelBottom.
		var verticalPositions = new[]{ top, bottom }
			.Select (x => x.transform.position.y);
		float minY = verticalPositions.Min ();
		float maxY = verticalPositions.Max ();

		Vector2 leftTop = BridgeController.WorldToPlaneCoord(new Vector3(rX, minY, 0f));
		Vector2 rightBottom = BridgeController.WorldToPlaneCoord(new Vector3(lX, maxY, 0f));
		return new Rect
		{
			xMax = rightBottom.x,
			xMin = leftTop.x,
			yMin = leftTop.y,
			yMax = rightBottom.y,
		};
	}

	public void OnPress()
	{
		// A new press halts any glide left over from an earlier drag.
		activeCameraMover.StopInertialMovement();
	}

	public void DragBegan()
	{
		activeCameraMover.BeginDrag();
	}

	public void DragEnded()
	{
		activeCameraMover.EndDrag();
	}

    protected override void OnEnableEx()
	{
		// These are static events, so handlers are added on enable and removed on disable, and a
		// disabled component receives no gestures.
		OldFingerGestures.FingerGestures.OnTwoFingerDragMove += OnTwoFingerDragMoved;
		OldFingerGestures.FingerGestures.OnPinchMove += OnPinchMoved;
	}

	protected override void OnDisableEx()
	{
		OldFingerGestures.FingerGestures.OnTwoFingerDragMove -= OnTwoFingerDragMoved;
		OldFingerGestures.FingerGestures.OnPinchMove -= OnPinchMoved;
	}


	/// <summary>
	/// A pinch is ignored if either finger is over GUI, on platforms with a mouse, or while an
	/// element is being placed.
	/// </summary>
	void OnPinchMoved( Vector2 finger0Position , Vector2 finger1Position , float delta )
	{

		if (inputMask != null)
		{
			if (inputMask.IsPointerBlockedByGui(finger0Position)
				|| inputMask.IsPointerBlockedByGui(finger1Position))
			{
				return;
			}
		}

		if (UnityExtensions.IsPlatformWithMouse()) 
		{
			return;
		}

		if (!bridgeController.isPlacingElement) {
			ZoomCamera (-delta * pinchZoomFactor);
		}
	}


	void OnMouseWheelScroll (float delta)
	{
		// Zoom is blocked only when an element is being placed on a touch platform.
		if (!bridgeController.isPlacingElement || !DeviceInput.IsPlatformWithTouchInput()) 
		{

			ZoomCamera (-delta * scrollWheelZoomFactor);
		}
	}

	void OnTwoFingerDragMoved( Vector2 position, Vector2 delta )
	{
		if (inputMask != null)
		{
			if (inputMask.IsPointerBlockedByGui(position))
			{
				return;
			}
		}
		// A two-finger drag is dropped while jointMover is in control, so the camera does not pan
		// during that time.
		if (jointMover.isInControl)
		{
			return;
		}

		PanCamera(delta);
	}

	public void PanCamera(Vector2 delta)
	{
		if (!cameraPanEnabled)
		{
			return;
		}

		// Several drags in one frame add up here until Update applies them.
		dragInputPanOffset -= delta;
	}

	/**
	 *
	 * if the mouse cursor is at the border of the screen, continue moving the action area of the world
	 */
    void _UpdateMouseBorderScrolling()
    {
        // The border is 1% of the smaller screen side, for example 10.8 px on 1920x1080; a cursor
        // up to 8 px outside the screen still counts.
        float borderSize = 0.01f;
        float OUTSIDESCREEN = 8;
        float realBorderSize = Mathf.Min(Screen.width * borderSize, Screen.height * borderSize);

        Vector2 direction = new Vector2(0, 0);
        if (Input.mousePosition.x < realBorderSize && Input.mousePosition.x > -OUTSIDESCREEN)
        {
            direction.x = -1;
        }
        if (Input.mousePosition.y < realBorderSize && Input.mousePosition.y > -OUTSIDESCREEN)
        {
            direction.y = -1;
        }

        // The right and top checks run after the left and bottom ones, so they win when both
        // match.
        if (Input.mousePosition.x >= Screen.width - realBorderSize && Input.mousePosition.x < Screen.width + OUTSIDESCREEN)
        {
            direction.x = 1;
        }
        if (Input.mousePosition.y >= Screen.height - realBorderSize && Input.mousePosition.y < Screen.height + OUTSIDESCREEN)
        {
            direction.y = 1;
        }

        if (direction.SqrMagnitude() == 0)
        {
            // Leaving the border resets the speed at once instead of slowing it down.
            _CurrentMouseBorderScrolling = new Vector2(0, 0);
        }
        else
        {
            _CurrentMouseBorderScrolling += direction * (Time.deltaTime * MouseBorderScrollingAcceleration);
        }
        // Rescaling keeps the direction; after 0.5 s in a corner with acceleration 1 the speed is
        // (0.5, 0.5), magnitude 0.707, which stays under a cap of 1.
        if (_CurrentMouseBorderScrolling.magnitude > MaxScrollingSpeed)
        {
            _CurrentMouseBorderScrolling *= MaxScrollingSpeed / _CurrentMouseBorderScrolling.magnitude;
        }
    }
    Vector2 _GetMouseBorderScrollingValue()
    {
        return _CurrentMouseBorderScrolling;
    }

	void SetBuildCameraMover()
	{
		// The outgoing mover's inertia is stopped before the setter disables it.
		if (activeCameraMover != null)
		{
			activeCameraMover.StopInertialMovement ();
		}
		activeCameraMover = buildCameraMover;
	}


	void SetDriveCameraMover()
	{
		if (activeCameraMover != null)
		{
			activeCameraMover.StopInertialMovement ();
		}
		activeCameraMover = driveCameraMover;
	}


	void SetReplayCameraMover()
	{
		if (activeCameraMover != null)
		{
			activeCameraMover.StopInertialMovement ();
		}
		activeCameraMover = replayCameraMover;
	}


	public void ScrollCamera(Vector2 deltaPosition)
	{
		activeCameraMover.ScrollCamera(deltaPosition);
		// Each scroll changes the view, so a high frame rate is requested for the next frame.
		frameRate.RequestHighFPSNextFrame();
	}

    public void ZoomIn()
    {
        ZoomCamera(-zoomStep);
    }

    public void ZoomOut()
    {
		ZoomCamera(zoomStep);
	}
		
	public void ZoomCamera(float zoomOut)
	{
		// Zero is skipped, so zero requests never reach the mover.
		if (zoomOut != 0f) {
			float screenToWorldFactor = GetScreenToWorldFactor (viewCamera.planeSpaceZoom);
			activeCameraMover.Zoom (zoomOut * (constantZoomFactor + screenToWorldFactor * exponentialZoomFactor));
		}
	}

	void Update()
	{
		Vector2 scrollDelta = Vector2.zero;

		//estimate the scale between screen and world by the distance of the camera to world, and the camera's fov

		float screenToWorldFactor = GetScreenToWorldFactor(viewCamera.planeSpaceZoom);
		scrollDelta *= constantScrollFactor + exponentialScrollFactor * screenToWorldFactor;

		// With a 60° field of view, zoom 20 and a 1000 px screen height, the factor is 0.0231, so
		// a 50 px drag scrolls about 1.15 units.
		scrollDelta += dragInputPanOffset * screenToWorldFactor;

		// The squared threshold 0.001 means offsets shorter than about 0.0316 world units are kept
		// until they grow.
		if (scrollDelta.SqrMagnitude () > 0.001f) 
		{
			ScrollCamera(scrollDelta);
			// Cleared once applied, so each drag moves the camera once; a drag too small to apply
			// keeps adding up in dragInputPanOffset, with the gestures of later frames, until it is.
			dragInputPanOffset = Vector2.zero;
		}
	}

	/// <summary>
	/// World units per pixel: the half-height of the view at cameraDistance, tan(fov/2) * distance,
	/// divided by half the screen height in pixels.
	/// </summary>
	float GetScreenToWorldFactor(float cameraDistance)
	{
		return Mathf.Tan(viewCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) * cameraDistance / (Screen.height * 0.5f);
	}
}
