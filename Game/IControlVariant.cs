/// <summary>
/// Factors a control scheme gives the vehicle each frame, each in [-1, 1].
/// </summary>
public interface IControlVariant
{
	float GetThrottleBrakeFactor();
	float GetAirControlTranslationFactor();
	float GetAirControlRotationFactor();
	float GetAirControlAngularAccelerationFactor();
}
