/*
 * Scales a handle's transform with the camera zoom, interpolating between the zoomed-in and
 * zoomed-out scales whenever a service changes. The scale is recomputed only once both camera
 * services are present.
 */
using TordeRel;
using UnityEngine;

public class JointHandleScaler : InitializationBehaviour
{
	[Tooltip("Scale to use if zoomed in, camera is close.")]
	[SerializeField]
	private float zoomedInScale = 1;

	[Tooltip("Scale to use if zoomed out, camera is far away.")]
	[SerializeField]
	private float zoomedOutScale = 2.5f;

	private ViewCamera viewCamera;
	private CameraMovement cameraMovement;
	private Vector3 originalScale;
	private Transform cachedTransform;

	protected override System.Collections.IEnumerable AwakeEx()
	{
		cachedTransform = transform;
		// The starting scale is captured once, so every recomputation starts from it rather than
		// from the last result.
		originalScale = cachedTransform.localScale;

		return WaitAll(
			base.AwakeEx(),
			GetService(out viewCamera),
			GetService(out cameraMovement)
		);
	}

	protected override void OnServiceChanged()
	{
		base.OnServiceChanged();

		if (cameraMovement == null || viewCamera == null)
		{
			return;
		}

		Vector2 range = cameraMovement.planeSpaceZoomRange;
		float t = Mathf.Clamp01(Mathf.InverseLerp(range.x, range.y, viewCamera.planeSpaceZoom));
		float scaleRange = zoomedOutScale - zoomedInScale;
		// With the defaults 1 and 2.5 and the zoom halfway through its range, t is 0.5, giving the
		// original scale plus 0.75 on each axis.
		cachedTransform.localScale = zoomedInScale * originalScale + t * scaleRange * Vector3.one;
	}
}
