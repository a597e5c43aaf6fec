/*
 * Returns the throttle/brake value for both throttle-brake and air translation and zero for both
 * rotation factors.
 */
using UnityEngine;

public class ThrottleBrakeAirControlTranslation : ControlVariant, IControlVariant
{
    float IControlVariant.GetThrottleBrakeFactor()
    {
        return throttleBrakeInput.throttleBrakeValue;
    }

    float IControlVariant.GetAirControlTranslationFactor()
    {
        // Reuses the throttle/brake value, so an input of 0.8 gives 0.8 here too.
        return throttleBrakeInput.throttleBrakeValue;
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
