using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// A camera mover as CameraMovement drives it: scrolls, drags and zooms of the enabled one.
	/// </summary>
	public interface ICameraMover
	{
		bool isEnabled { set; }

		Vector2 GetCameraScrollDelta(Vector2 absoluteOffset);

		void StopInertialMovement();

		void BeginDrag();

		void EndDrag();

		void ScrollCamera(Vector2 delta);

		void Zoom(float delta);
	}
}
