using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// A joint of the bridge; a grounded joint is fixed to the level.
	/// </summary>
	public class BridgeJoint : MonoBehaviour
	{
		/// <summary>Cheat: pins every joint in place.</summary>
		public static bool pinAllJoints;

		[SerializeField] bool grounded;

		public bool Grounded
		{
			get { return grounded; }
		}
	}
}
