/*
 * Passes the throttle/brake value through for throttle-brake, feeds the rotation input to air
 * rotation, and returns zero for air translation and angular acceleration.
 */
using UnityEngine;

public class ThrottleBrakeAirControlRotation : ControlVariant, IControlVariant
{
    float IControlVariant.GetThrottleBrakeFactor()
    {
        return throttleBrakeInput.throttleBrakeValue;
    }

    float IControlVariant.GetAirControlTranslationFactor()
    {
        return 0;
    }

    float IControlVariant.GetAirControlRotationFactor()
    {
        // Passed through unchanged, unlike the negated value in the angular-acceleration variant.
        return throttleBrakeInput.rotationValue;
    }

    float IControlVariant.GetAirControlAngularAccelerationFactor()
    {
        return 0;
    }
}
