/*
 * Serializable pair of Material references that the Unity inspector shows and edits as a single
 * field.
 */
using UnityEngine;

[System.Serializable]
public class BridgeLinkMaterialSet
{
    public Material MaterialColor;
    public Material VertexColor;
}
