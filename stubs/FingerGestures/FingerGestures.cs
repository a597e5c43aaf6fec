// Small working replacement of the FingerGestures asset: the component its prefab puts in the scene,
// raising the two-finger drag and pinch events from Input.touches each frame.
using UnityEngine;

namespace OldFingerGestures
{
    public delegate void TwoFingerDragMoveHandler(Vector2 position, Vector2 delta);

    public delegate void PinchMoveHandler(Vector2 finger0Position, Vector2 finger1Position, float delta);

    /// <summary>
    /// With exactly two touches that moved this frame: fingers moving the same way are a two-finger
    /// drag (their mid-point and mean move), other moves a pinch (the change of their distance).
    /// </summary>
    public class FingerGestures : MonoBehaviour
    {
        public static event TwoFingerDragMoveHandler OnTwoFingerDragMove;
        public static event PinchMoveHandler OnPinchMove;

        void Update()
        {
            if (Input.touchCount != 2)
                return;
            Touch touch0 = Input.GetTouch(0), touch1 = Input.GetTouch(1);
            Vector2 delta0 = touch0.deltaPosition, delta1 = touch1.deltaPosition;
            if (delta0 == Vector2.zero && delta1 == Vector2.zero)
                return;

            if (delta0.x * delta1.x + delta0.y * delta1.y > 0)
            {
                OnTwoFingerDragMove?.Invoke((touch0.position + touch1.position) * 0.5f, (delta0 + delta1) * 0.5f);
            }
            else
            {
                float distance = Vector2.Distance(touch0.position, touch1.position);
                float lastDistance = Vector2.Distance(touch0.position - delta0, touch1.position - delta1);
                OnPinchMove?.Invoke(touch0.position, touch1.position, distance - lastDistance);
            }
        }
    }
}
