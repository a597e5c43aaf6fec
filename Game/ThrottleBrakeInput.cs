/// <summary>
/// The analog values of a control scheme's keys, each in [0, 1], and the two values they give.
/// </summary>
public class ThrottleBrakeInput
{
	public float throttle;
	public float brake;
	public float rotateLeft;
	public float rotateRight;

	/// <summary>Throttle minus brake, in [-1, 1].</summary>
	public float throttleBrakeValue { get { return throttle - brake; } }

	/// <summary>Right minus left, in [-1, 1].</summary>
	public float rotationValue { get { return rotateRight - rotateLeft; } }
}
