using System.Linq;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// Tells whether a screen point lies on the GUI, whose screen rects the scene lists, so that
	/// gestures there do not move the world.
	/// </summary>
	public class FingerGesturesInputMask : MonoBehaviour
	{
		[Tooltip("Screen rects, in pixels, of the GUI that takes the input.")]
		public Rect[] guiScreenRects = new Rect[0];

		public bool IsPointerBlockedByGui(Vector2 screenPos)
		{
			return guiScreenRects.Any(rect => rect.Contains(screenPos));
		}
	}
}
