using System.Collections;
using System.Linq;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// Takes hold of the bridge joint under the pointer (the first touch, or the mouse) when a press
	/// begins on it, and lets it go when the pointer is released; it is in control while it holds one.
	/// </summary>
	public class JointMover : InitializationBehaviour
	{
		[Tooltip("Distance on the plane, in plane units, within which a press takes hold of a joint.")]
		[SerializeField] float grabRadius = 1f;

		private ViewCamera viewCamera;
		private BridgeJoint heldJoint;

		public bool isInControl
		{
			get { return heldJoint != null; }
		}

		protected override IEnumerable AwakeEx()
		{
			return WaitAll(base.AwakeEx(), GetService(out viewCamera));
		}

		void Update()
		{
			bool isTouch = Input.touchCount > 0;
			if (!isTouch && !Input.GetMouseButton(0))
			{
				heldJoint = null;
				return;
			}
			if (isTouch ? Input.GetTouch(0).phase != TouchPhase.Began : !Input.GetMouseButtonDown(0))
			{
				return;
			}
			Vector2 pointer = isTouch ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
			Vector2 onPlane = ScreenToPlane(pointer);
			heldJoint = FindObjectsOfType<BridgeJoint>()
				.FirstOrDefault(joint => Vector2.Distance(BridgeController.WorldToPlaneCoord(joint.transform.position), onPlane) <= grabRadius);
		}

		/// <summary>The point of the plane under a screen point, for the camera looking straight at the plane.</summary>
		Vector2 ScreenToPlane(Vector2 screenPosition)
		{
			float planeUnitsPerPixel = Mathf.Tan(viewCamera.fieldOfView * 0.5f * Mathf.Deg2Rad) * viewCamera.planeSpaceZoom / (Screen.height * 0.5f);
			Vector2 fromCentre = screenPosition - new Vector2(Screen.width, Screen.height) * 0.5f;
			return viewCamera.GetTargetOnPlaneInPlaneSpace() + fromCentre * planeUnitsPerPixel;
		}
	}
}
