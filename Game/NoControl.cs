/*
 * Implements the control variant interface by returning zero from all four factor queries, so no
 * input value reaches any of them.
 */
using UnityEngine;

public class NoControl : MonoBehaviour, IControlVariant
{
    float IControlVariant.GetThrottleBrakeFactor()
    {
        return 0f;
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
