using UnityEngine;

/// <summary>
/// The bridge being built, on the plane z = 0, seen by the camera from +z. Plane space is the
/// plane as the camera shows it: x grows to the right of the screen (world -x), y upwards, and one
/// plane unit is two world units, so a camera placed planeSpaceZoom * 2 from the plane is
/// planeSpaceZoom plane units away.
/// </summary>
public class BridgeController : MonoBehaviour
{
	/// <summary>World units per plane unit.</summary>
	public const float worldUnitsPerPlaneUnit = 2f;

	/// <summary>Set by the building tools while an element follows the pointer to its place.</summary>
	[HideInInspector]
	public bool isPlacingElement;

	public static Vector3 PlaneToWorldCoord(Vector2 planeCoord)
	{
		return new Vector3(-planeCoord.x, planeCoord.y, 0f) * worldUnitsPerPlaneUnit;
	}

	public static Vector2 WorldToPlaneCoord(Vector3 worldCoord)
	{
		return new Vector2(-worldCoord.x, worldCoord.y) / worldUnitsPerPlaneUnit;
	}
}
