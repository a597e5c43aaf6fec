using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The sky that goes with the main camera; only Screenshooter names it here.
	/// </summary>
	public class AttachSkyToMainCam : MonoBehaviour
	{
	}
}
