/*
 * Passes the throttle/brake value through for throttle-brake, feeds the rotation input to angular
 * acceleration, and returns zero for air translation and air rotation.
 */
using UnityEngine;

public class ThrottleBrakeAirControlAngularAcceleration : ControlVariant, IControlVariant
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
        return 0;
    }

    float IControlVariant.GetAirControlAngularAccelerationFactor()
    {
        // Negated, so a rotation value of 0.5 gives a factor of -0.5.
        return -throttleBrakeInput.rotationValue;
    }
}
