using UnityEngine;

/// <summary>
/// A position on the plane that drags move. Once a drag ends it keeps the speed of the drag's last
/// frame and loses the share decelerationRate of it each second.
/// </summary>
public class InertialMovement
{
	private Vector2 velocity;
	private Vector2 draggedThisFrame;
	private bool isDragging;

	public Vector2 position { get; set; }

	public void Drag(Vector2 delta)
	{
		position += delta;
		draggedThisFrame += delta;
	}

	public void BeginDrag()
	{
		isDragging = true;
		Stop();
	}

	public void EndDrag()
	{
		isDragging = false;
	}

	public void Stop()
	{
		velocity = Vector2.zero;
	}

	public void Update(float deltaTime, float decelerationRate)
	{
		if (isDragging)
		{
			velocity = draggedThisFrame / deltaTime;
		}
		else
		{
			position += velocity * deltaTime;
			velocity *= Mathf.Pow(1f - decelerationRate, deltaTime);
		}
		draggedThisFrame = Vector2.zero;
	}
}
