/*
 * Passes the throttle/brake input value, inherited from the ControlVariant base, through as the
 * throttle-brake factor and returns zero for all three air-control factors.
 */
using UnityEngine;

public class ThrottleBrake : ControlVariant, IControlVariant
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
        return 0;
    }
}
