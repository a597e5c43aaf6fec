using System.Collections;
using TordeRel;
using UnityEngine;

/// <summary>
/// Moves the view camera in one phase of the level while it is the enabled mover: an inertial
/// position on the plane that scrolls move, kept inside the camera region, and a static plane-space
/// zoom kept within its range. The hooks say how a mover scrolls and places the camera.
/// </summary>
public abstract class CameraMover : InitializationBehaviour, ICameraMover
{
	public float minimalPlaneSpaceZoom;
	public float maximalPlaneSpaceZoom;
	public float leftRegionOffset;
	public float rightRegionOffset;
	public bool limitCameraMovement;
	public float decelerationRate;
	/// <summary>The region in plane space that the position stays in when limitCameraMovement is set.</summary>
	public Rect predefinedCameraRegion;

	protected InertialMovement inertialMovement = new InertialMovement();
	protected ViewCamera viewCamera;

	protected float staticPlaneSpaceZoom { get; private set; }

	/// <summary>Only the enabled mover moves the camera.</summary>
	public bool isEnabled { get; set; }

	protected override IEnumerable AwakeEx()
	{
		yield return WaitAll(base.AwakeEx(), GetService(out viewCamera));
		staticPlaneSpaceZoom = GetInitialStaticPlaneSpaceZoom();
	}

	protected virtual float GetInitialStaticPlaneSpaceZoom()
	{
		return viewCamera.planeSpaceZoom;
	}

	protected virtual void Scroll(Vector2 delta)
	{
		inertialMovement.Drag(delta);
	}

	/// <summary>Looks at the position plus the additional offset from the static zoom, keeping the camera's rotation.</summary>
	protected virtual void UpdateCamera()
	{
		Vector3 target = BridgeController.PlaneToWorldCoord(inertialMovement.position + GetAdditionalCameraOffset());
		viewCamera.transform.position = target - viewCamera.transform.forward * staticPlaneSpaceZoom * BridgeController.worldUnitsPerPlaneUnit;
	}

	protected virtual Vector2 GetAdditionalCameraOffset()
	{
		return Vector2.zero;
	}

	/// <summary>Keeps the position inside the region when the movement is limited.</summary>
	public void UpdateCameraRegion()
	{
		if (limitCameraMovement)
		{
			Vector2 position = inertialMovement.position;
			position.x = Mathf.Clamp(position.x, predefinedCameraRegion.xMin, predefinedCameraRegion.xMax);
			position.y = Mathf.Clamp(position.y, predefinedCameraRegion.yMin, predefinedCameraRegion.yMax);
			inertialMovement.position = position;
		}
	}

	/// <summary>The scroll that brings the camera to look at a point of the plane.</summary>
	public Vector2 GetCameraScrollDelta(Vector2 absoluteOffset)
	{
		return absoluteOffset - GetAdditionalCameraOffset() - inertialMovement.position;
	}

	public void StopInertialMovement()
	{
		inertialMovement.Stop();
	}

	public void BeginDrag()
	{
		inertialMovement.BeginDrag();
	}

	public void EndDrag()
	{
		inertialMovement.EndDrag();
	}

	public void ScrollCamera(Vector2 delta)
	{
		Scroll(delta);
	}

	/// <summary>Positive values zoom out.</summary>
	public void Zoom(float delta)
	{
		staticPlaneSpaceZoom = Mathf.Clamp(staticPlaneSpaceZoom + delta, minimalPlaneSpaceZoom, maximalPlaneSpaceZoom);
	}

	void Update()
	{
		if (!isEnabled)
		{
			return;
		}
		inertialMovement.Update(Time.unscaledDeltaTime, decelerationRate);
		UpdateCameraRegion();
		UpdateCamera();
	}
}
