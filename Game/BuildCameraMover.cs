/*
 * Build-mode camera mover that keeps the camera at its original rotation. It takes its starting
 * zoom from the view camera and pans by dragging an inertial plane-space position.
 */
using UnityEngine;
using System.Collections;

public class BuildCameraMover : CameraMover
{
	protected override System.Collections.IEnumerable AwakeEx()
	{
		yield return base.AwakeEx();
		// Starting the inertial position at the camera's current target point keeps the first
		// update from jumping.
		inertialMovement.position = viewCamera.GetTargetOnPlaneInPlaneSpace();
	}

	protected override float GetInitialStaticPlaneSpaceZoom()
	{
		return viewCamera.planeSpaceZoom;
	}

	protected override void Scroll(Vector2 delta)
	{
		inertialMovement.Drag(delta);
	}

	protected override void UpdateCamera()
	{
		viewCamera.transform.rotation = viewCamera.originalRotation;
		// The camera is placed back from the plane point along its original forward, at the
		// plane-space zoom converted to world units.
		viewCamera.transform.position = BridgeController.PlaneToWorldCoord(inertialMovement.position) - viewCamera.originalForward * staticPlaneSpaceZoom * BridgeController.worldUnitsPerPlaneUnit;
	}

	protected override Vector2 GetAdditionalCameraOffset()
	{
		return Vector2.zero;
	}
}
