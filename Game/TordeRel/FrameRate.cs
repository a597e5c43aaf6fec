using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// Runs the game at the low frame rate, and at the high one in the frame after one that asked
	/// for it (the camera moving).
	/// </summary>
	public class FrameRate : MonoBehaviour
	{
		public int lowFrameRate = 30;
		public int highFrameRate = 60;

		private bool isHighRequested;

		public void RequestHighFPSNextFrame()
		{
			isHighRequested = true;
		}

		void LateUpdate()
		{
			Application.targetFrameRate = isHighRequested ? highFrameRate : lowFrameRate;
			isHighRequested = false;
		}
	}
}
