using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// Turns the device's input into messages to its object: OnPress when a touch or the mouse button
	/// goes down, DragBegan and DragEnded around a drag of two fingers, and OnMouseWheelScroll with
	/// the wheel's move.
	/// </summary>
	public class GestureReceiver : MonoBehaviour
	{
		private bool isDragging;

		void Update()
		{
			bool isPressed = Input.GetMouseButtonDown(0);
			bool isMoved = false;
			foreach (Touch touch in Input.touches)
			{
				isPressed |= touch.phase == TouchPhase.Began;
				isMoved |= touch.phase == TouchPhase.Moved;
			}
			if (isPressed)
			{
				SendMessage("OnPress");
			}

			if (!isDragging && Input.touchCount == 2 && isMoved)
			{
				isDragging = true;
				SendMessage("DragBegan");
			}
			else if (isDragging && Input.touchCount != 2)
			{
				isDragging = false;
				SendMessage("DragEnded");
			}

			if (Input.mouseScrollDelta.y != 0f)
			{
				SendMessage("OnMouseWheelScroll", Input.mouseScrollDelta.y);
			}
		}
	}
}
