using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The scale of the UI on this screen against the resolution it was laid out for: the smaller of
	/// the width and height ratios.
	/// </summary>
	public class DetectScreenBasedUIScale : InitializationBehaviour
	{
		public Vector2 referenceResolution = new Vector2(1920, 1080);

		public float ScaleFactor
		{
			get { return Mathf.Min(Screen.width / referenceResolution.x, Screen.height / referenceResolution.y); }
		}
	}
}
