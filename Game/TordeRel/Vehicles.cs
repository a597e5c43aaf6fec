using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The level's vehicles; they start where this object stands.
	/// </summary>
	public class Vehicles : MonoBehaviour
	{
		public Vector3 vehicleStartPosition
		{
			get { return transform.position; }
		}
	}
}
