/*
 * Pairs a key with a digital-to-analog input and a return-to-default speed.
 */
using UnityEngine;

[System.Serializable]
public class VehicleInput
{
    public KeyCode key;
    public DigitalToAnalogInput digitalToAnalogInput;
    [UnityEngine.SerializeField]
    private float goBackToDefaultSpeed = 1.0f;
    public float currentGoBackToDefaultSpeed { get { return goBackToDefaultSpeed; } }
    /// <summary>
    /// Not serialized, so it holds false after loading.
    /// </summary>
    [System.NonSerialized]
    public bool isHoldingButton;
}
