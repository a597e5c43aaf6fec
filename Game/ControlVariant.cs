using UnityEngine;

/// <summary>
/// Base of the schemes that read the vehicle keys: each frame every key's analog value rises while
/// the key is held and goes back to 0 once it is released.
/// </summary>
public class ControlVariant : MonoBehaviour
{
	public VehicleInput throttle = new VehicleInput();
	public VehicleInput brake = new VehicleInput();
	public VehicleInput rotateLeft = new VehicleInput();
	public VehicleInput rotateRight = new VehicleInput();

	protected readonly ThrottleBrakeInput throttleBrakeInput = new ThrottleBrakeInput();

	void Update()
	{
		throttleBrakeInput.throttle = Follow(throttle, throttleBrakeInput.throttle);
		throttleBrakeInput.brake = Follow(brake, throttleBrakeInput.brake);
		throttleBrakeInput.rotateLeft = Follow(rotateLeft, throttleBrakeInput.rotateLeft);
		throttleBrakeInput.rotateRight = Follow(rotateRight, throttleBrakeInput.rotateRight);
	}

	/// <summary>
	/// Moves the value toward 1 while the input's key is held, else toward 0.
	/// </summary>
	static float Follow(VehicleInput input, float value)
	{
		input.isHoldingButton = Input.GetKey(input.key);
		if (input.isHoldingButton)
			return Mathf.MoveTowards(value, 1f, input.digitalToAnalogInput.riseSpeed * Time.deltaTime);
		return Mathf.MoveTowards(value, 0f, input.currentGoBackToDefaultSpeed * Time.deltaTime);
	}
}
