/*
 * Holds one editable cargo mass value on its object, defaulting to 1.
 */
using UnityEngine;

public class CargoMass : MonoBehaviour
{
    public float cargoMass = 1.0f;
}
