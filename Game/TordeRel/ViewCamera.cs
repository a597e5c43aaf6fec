using System.Collections;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The level's camera seen from the bridge plane: the point of the plane its centre ray meets and
	/// its distance to it in plane units. Its observers hear when it moves.
	/// </summary>
	public class ViewCamera : InitializationBehaviour
	{
		private Vector3 lastPosition;
		private Vector3 lastForward;

		public Quaternion originalRotation { get; private set; }
		public Vector3 originalForward { get; private set; }

		public float fieldOfView
		{
			get { return GetComponent<Camera>().fieldOfView; }
		}

		public float planeSpaceZoom
		{
			get { return (transform.position - GetTargetOnPlane()).magnitude / BridgeController.worldUnitsPerPlaneUnit; }
		}

		protected override IEnumerable AwakeEx()
		{
			originalRotation = transform.rotation;
			originalForward = transform.forward;
			return base.AwakeEx();
		}

		public Vector2 GetTargetOnPlaneInPlaneSpace()
		{
			return BridgeController.WorldToPlaneCoord(GetTargetOnPlane());
		}

		Vector3 GetTargetOnPlane()
		{
			Vector3 forward = transform.forward;
			return transform.position - forward * (transform.position.z / forward.z);
		}

		void LateUpdate()
		{
			if (transform.position != lastPosition || transform.forward != lastForward)
			{
				lastPosition = transform.position;
				lastForward = transform.forward;
				SetChanged();
			}
		}
	}
}
